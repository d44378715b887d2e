/*
 * Code-behind for a Xamarin.Forms page whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB.View.S700v2
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ModeButtonScreen : ContentPage
    {
        public ModeButtonScreen()
        {
            // Builds the controls declared in XAML; named elements are null before this call.
            InitializeComponent();
        }
    }
}
