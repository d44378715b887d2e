/*
 * Exposes placeholder text, entered text, arrow visibility and a command as bindable properties,
 * so pages can set or bind them. The constructor builds the control from its compiled XAML, and
 * each CLR property reads and writes its value through the matching static BindableProperty.
 */
using System.Windows.Input;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.View.Controls.Input
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InputControl 
    {
        public InputControl()
        {
            // Builds the elements declared in the XAML, so it must run before anything touches
            // them.
            InitializeComponent();
        }

        /// <summary>
        /// OneWay means a binding pushes source values into the control but never writes back, and
        /// the null default leaves the placeholder unset.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty PlaceHolderTextProperty =
            Xamarin.Forms.BindableProperty.Create(
                propertyName: nameof(PlaceHolderText),
                returnType: typeof(string),
                declaringType: typeof(InputControl),
                defaultValue: null,
                defaultBindingMode: Xamarin.Forms.BindingMode.OneWay);

        public string PlaceHolderText
        {
            get => (string)GetValue(InputControl.PlaceHolderTextProperty);
            set => SetValue(InputControl.PlaceHolderTextProperty, value);
        }

        /// <summary>
        /// TwoWay by default, so a change made on the control side is written back to the bound
        /// source, and a source change updates the control.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty TextProperty =
            Xamarin.Forms.BindableProperty.Create(
                propertyName: nameof(Text),
                returnType: typeof(string),
                declaringType: typeof(InputControl),
                defaultValue: null,
                defaultBindingMode: Xamarin.Forms.BindingMode.TwoWay);

        public string Text
        {
            get => (string)GetValue(InputControl.TextProperty);
            set => SetValue(InputControl.TextProperty, value);
        }

        /// <summary>
        /// The default is false, so the arrow stays hidden until a binding or setter makes it true.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty IsArrowVisibleProperty =
            Xamarin.Forms.BindableProperty.Create(
                propertyName: nameof(IsArrowVisible),
                returnType: typeof(bool),
                declaringType: typeof(InputControl),
                defaultValue: false,
                defaultBindingMode: Xamarin.Forms.BindingMode.OneWay);

        public bool IsArrowVisible
        {
            get => (bool)GetValue(InputControl.IsArrowVisibleProperty);
            set => SetValue(InputControl.IsArrowVisibleProperty, value);
        }

        /// <summary>
        /// Null until a binding or setter supplies an ICommand.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty CommandProperty =
            Xamarin.Forms.BindableProperty.Create(
                propertyName: nameof(Command),
                returnType: typeof(ICommand),
                declaringType: typeof(InputControl),
                defaultValue: null,
                defaultBindingMode: Xamarin.Forms.BindingMode.OneWay);

        public ICommand Command
        {
            get => (ICommand)GetValue(InputControl.CommandProperty);
            set => SetValue(InputControl.CommandProperty, value);
        }
    }
}
