/*
 * Builds a Xamarin.Forms content view from its XAML and binds it to the halo view model that the
 * caller passes in.
 */
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Halo;

namespace RENNONOR.Presentation.Mobile.TB.View.Halo.Dots
{
    public partial class Dot2Screen : ContentView
    {
        public Dot2Screen(HomeHaloMobileViewModel vm)
        {
            InitializeComponent();
            BindingContext = vm;
        }
    }
}
