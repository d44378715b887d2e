/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.View.Viper.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LedModePresetScreen : ContentPage
    {
        public LedModePresetScreen()
        {
            // Loads the XAML-defined content; named elements are unusable before this runs.
            InitializeComponent();
        }
    }
}
