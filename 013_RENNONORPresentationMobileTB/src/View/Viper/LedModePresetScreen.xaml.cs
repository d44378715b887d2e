/*
 * Code-behind for a compiled XAML content page whose layout comes entirely from its paired markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB.View.Viper
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LedModePresetScreen : ContentPage
    {
        public LedModePresetScreen()
        {
            // Builds the markup's controls; without it the page shows nothing.
            InitializeComponent();
        }
    }
}
