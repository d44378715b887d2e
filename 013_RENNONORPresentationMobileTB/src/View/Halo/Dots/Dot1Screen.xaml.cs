/*
 * A Xamarin.Forms view with compiled XAML that shows the halo view model it is given.
 */
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Halo;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB.View.Halo.Dots
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dot1Screen : ContentView
    {
        public Dot1Screen(HomeHaloMobileViewModel vm)
        {
            InitializeComponent();
            // Assigned after InitializeComponent, so the bindings built from the XAML resolve
            // against this view model.
            BindingContext = vm;
        }
    }
}
