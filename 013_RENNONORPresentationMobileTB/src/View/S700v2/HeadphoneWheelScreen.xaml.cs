/*
 * Backs a XAML page whose constructor only builds the markup content, which the attribute below
 * compiles ahead of time.
 */
using RENNONOR.Presentation.Mobile.TB.Behaviors;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB.View.S700v2
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HeadphoneWheelScreen : ContentPage
    {
        public HeadphoneWheelScreen()
        {
            // This must run before anything uses elements named in the markup.
            InitializeComponent();
        }
    }
}
