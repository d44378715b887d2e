using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;

namespace RENNONOR.App.WPF.Commands
{
    /// <summary>
    /// Base of the tray icon's commands: each is a markup extension, so XAML can name it as
    /// {commands:SomeCommand}, and one shared instance of T serves every use.
    /// </summary>
    public abstract class CommandBase<T> : MarkupExtension, ICommand where T : class, ICommand, new()
    {
        private static T _command;

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return _command ?? (_command = new T());
        }

        public abstract void Execute(object parameter);

        public virtual bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// The window that holds the command's parameter (the tray icon or one of its elements),
        /// or null when the parameter is in no window.
        /// </summary>
        protected Window GetTaskbarWindow(object commandParameter)
        {
            return commandParameter is DependencyObject element ? Window.GetWindow(element) : null;
        }
    }
}
