/*
 * Opens the main application on a tray-icon left-click, and is enabled only when GetTaskbarWindow
 * returns null for the parameter.
 */
namespace RENNONOR.App.WPF.Commands
{
    public class TrayIconLeftClickCommand : CommandBase<TrayIconLeftClickCommand>
    {
        public override void Execute(object parameter)
        {
            MainWindow.OpenApplication();
        }

        public override bool CanExecute(object parameter)
        {
            return GetTaskbarWindow(parameter) == null;
        }
    }
}
