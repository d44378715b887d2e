using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls
{
    /// <summary>
    /// The borderless window's own title bar: an optional logo, a drag area, and the minimize and
    /// close buttons, which run the host's commands.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TitleBarDesktopControl : ContentView
    {
        public static readonly BindableProperty IsLogoVisibleProperty = BindableProperty.Create(propertyName: nameof(IsLogoVisible),
                                                                                        declaringType: typeof(TitleBarDesktopControl),
                                                                                        returnType: typeof(bool),
                                                                                        defaultValue: true,
                                                                                        defaultBindingMode: BindingMode.OneWay);

        public bool IsLogoVisible
        {
            get => (bool)GetValue(IsLogoVisibleProperty);
            set => SetValue(IsLogoVisibleProperty, value);
        }

        /// <summary>
        /// Run by the minimize button; while null, the button does nothing.
        /// </summary>
        public static readonly BindableProperty MinimizeButtonCommandProperty = BindableProperty.Create(propertyName: nameof(MinimizeButtonCommand),
                                                                                        declaringType: typeof(TitleBarDesktopControl),
                                                                                        returnType: typeof(ICommand),
                                                                                        defaultValue: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);

        public ICommand MinimizeButtonCommand
        {
            get => (ICommand)GetValue(MinimizeButtonCommandProperty);
            set => SetValue(MinimizeButtonCommandProperty, value);
        }

        /// <summary>
        /// Run by the close button; while null, the button does nothing.
        /// </summary>
        public static readonly BindableProperty CloseButtonCommandProperty = BindableProperty.Create(propertyName: nameof(CloseButtonCommand),
                                                                                        declaringType: typeof(TitleBarDesktopControl),
                                                                                        returnType: typeof(ICommand),
                                                                                        defaultValue: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);

        public ICommand CloseButtonCommand
        {
            get => (ICommand)GetValue(CloseButtonCommandProperty);
            set => SetValue(CloseButtonCommandProperty, value);
        }

        public TitleBarDesktopControl()
        {
            InitializeComponent();
        }
    }
}
