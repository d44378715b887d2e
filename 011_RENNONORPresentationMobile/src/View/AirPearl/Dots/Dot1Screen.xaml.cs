/*
 * Compiled-XAML content view that displays whatever HomeViewModel it receives, using that model as
 * the source for its markup bindings.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Presentation.Mobile.ViewModel.HomeViewModel.AirPearl;

namespace RENNONOR.Presentation.Mobile.View.AirPearl.Dots
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dot1Screen : ContentView
    {
        public Dot1Screen(HomeViewModel vm)
        {
            InitializeComponent();
            // Assigned after InitializeComponent, once the XAML elements exist, so their bindings
            // resolve against this view model.
            BindingContext = vm;
        }
    }
}
