/*
 * Content view whose layout comes from the compiled XAML, exposing a mode flag and a label text as
 * bindable properties so a page can bind to them.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Desktop.View.Controls.Images;
using Localized = RENNONOR.Presentation.Desktop.Localization.Localized;

namespace RENNONOR.Presentation.Desktop.View.Controls.SwitchToPCModeControl
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SwitchToPCModeControl : ContentView
    {
        /// <summary>
        /// Two-way binding sends changes made inside the control back to the bound source; the flag
        /// starts as false.
        /// </summary>
        public static readonly BindableProperty IsPlayStationPlatformModeProperty =
            BindableProperty.Create(nameof(IsPlayStationPlatformMode), typeof(bool), typeof(SwitchToPCModeControl),
                default(bool), defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// The default text is formatted once, when the static field is initialized, from the
        /// localized template and the localized mode name.
        /// </summary>
        public static readonly BindableProperty SwitchToPCModeTextProperty =
            BindableProperty.Create(nameof(SwitchToPCModeText), typeof(string), typeof(SwitchToPCModeControl),
                string.Format(Localized.SwitchToPCModeText, Localized.XboxMode), BindingMode.OneWay);

        /// <summary>
        /// Loads the compiled XAML layout.
        /// </summary>
        public SwitchToPCModeControl() => InitializeComponent();

        public bool IsPlayStationPlatformMode
        {
            get => (bool)GetValue(IsPlayStationPlatformModeProperty);
            // SetValue stores the value in the binding system and raises the change notifications
            // that bindings rely on.
            set => SetValue(IsPlayStationPlatformModeProperty, value);
        }

        public string SwitchToPCModeText
        {
            get => (string)GetValue(SwitchToPCModeTextProperty);
            set => SetValue(SwitchToPCModeTextProperty, value);
        }
    }
}
