/*
 * Xamarin.Forms page whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.View.S700v1.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GamePresetScreen : ContentPage
    {
        public GamePresetScreen()
        {
            // Builds the XAML-defined controls; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
