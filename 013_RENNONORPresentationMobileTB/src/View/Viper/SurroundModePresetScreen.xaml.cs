/*
 * Code-behind for a Xamarin.Forms page whose content is defined entirely in its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB.View.Viper
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurroundModePresetScreen : ContentPage
    {
        public SurroundModePresetScreen()
        {
            // Builds the XAML visual tree; named elements stay null until this runs.
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
