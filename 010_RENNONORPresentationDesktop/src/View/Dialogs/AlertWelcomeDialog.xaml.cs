/*
 * Welcome alert view with a bindable CloseClickedCommand property, so a close command can be
 * supplied through data binding.
 */
using Xamarin.Forms;
using System.Windows.Input;
using RENNONOR.Presentation.Desktop.Localization;
using RENNONOR.Presentation.Desktop.View.Controls.Images; 

namespace RENNONOR.Presentation.Desktop.View.Dialogs
{
    public partial class AlertWelcomeDialog : ContentView
    {
        // Атрибут/свойство, содержащие команду закрытия
        public static readonly BindableProperty CloseClickedCommandProperty =
            BindableProperty.Create("CloseClickedCommand", typeof(ICommand), typeof(AlertWelcomeDialog), null);

        public AlertWelcomeDialog()
        {
            // Loads the layout declared in the paired XAML.
            InitializeComponent(); 
        }

        /// <summary>
        /// Wraps CloseClickedCommandProperty and returns null until a command is set or bound.
        /// </summary>
        public ICommand CloseClickedCommand
        {
            get { return (ICommand)GetValue(CloseClickedCommandProperty); }
            // Stores through the bindable property system, so bindings apply.
            set { SetValue(CloseClickedCommandProperty, value); }
        }
    }
}
