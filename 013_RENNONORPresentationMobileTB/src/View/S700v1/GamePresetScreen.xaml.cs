/*
 * A Xamarin.Forms page whose content comes entirely from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB.View.S700v1
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GamePresetScreen : ContentPage
    {
        public GamePresetScreen()
        {
            // Builds the XAML-declared controls; the page has no content until this runs.
            InitializeComponent();
        }
    }
}
