/*
 * Builds a Xamarin.Forms view from its XAML layout and binds it to the halo view model it
 * receives.
 */
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Halo;

namespace RENNONOR.Presentation.Mobile.TB.View.Halo.Dots
{
    public partial class Dot5Screen : ContentView
    {
        public Dot5Screen(HomeHaloMobileViewModel vm)
        {
            InitializeComponent();

            // Bindings declared in the loaded layout resolve against vm from here on.
            this.BindingContext = vm;
        }
    }
}
