/*
 * Xamarin.Forms page whose layout is defined in XAML, compiled at build time and loaded by the
 * constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace RENNONOR.View.S700v2.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ModeButtonScreen : ContentPage
    {
        public ModeButtonScreen()
        {
            // Builds the element tree from the XAML; named elements are unset until this runs.
            InitializeComponent();
        }
    }
}
