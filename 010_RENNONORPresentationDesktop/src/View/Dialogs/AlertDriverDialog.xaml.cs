/*
 * A Xamarin.Forms view built from compiled XAML that exposes one bindable ICommand property,
 * ClickedCommand, for a parent or view model to set or bind.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Dialogs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlertDriverDialog : ContentView
    {
        /// <summary>
        /// The command defaults to null until something assigns or binds it.
        /// </summary>
        public static readonly BindableProperty ClickedCommandProperty = BindableProperty.Create(
            propertyName: "ClickedCommand",
            returnType: typeof(ICommand),
            declaringType: typeof(AlertDriverDialog),
            defaultValue: default(ICommand));

        public AlertDriverDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The wrapper goes through GetValue and SetValue so bindings and direct assignments share
        /// one stored value.
        /// </summary>
        public ICommand ClickedCommand
        {
            get { return (ICommand)GetValue(ClickedCommandProperty); }
            set { SetValue(ClickedCommandProperty, value); }
        }
    }
}
