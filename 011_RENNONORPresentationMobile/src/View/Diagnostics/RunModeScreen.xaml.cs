/*
 * A Xamarin.Forms content page whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.View.Diagnostics
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RunModeScreen : ContentPage
    {
        public RunModeScreen()
        {
            // Builds the page from its XAML; without this call the page stays empty.
            InitializeComponent();
        }
	}
}
