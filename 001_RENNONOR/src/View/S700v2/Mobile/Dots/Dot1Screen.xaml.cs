/*
 * Xamarin.Forms view whose XAML layout binds to the HomeS700v2ViewModel that its caller supplies.
 */
using RENNONOR.ViewModel.HomeViewModel.S700v2;
using Xamarin.Forms;
using Rg.Plugins.Popup.Extensions;
using RENNONOR.View.SplashMessagePage;
using RENNONOR.View.Popups.PickerView;
using RENNONOR.ViewModel.HomeViewModel.S700v1;
using RENNONOR.Controls;
namespace RENNONOR.View.S700v2.Mobile.Dots
{
    public partial class Dot1Screen : ContentView
    {
        public Dot1Screen(HomeS700v2ViewModel vm)
        {
            InitializeComponent();
            // Set after InitializeComponent, so the bindings declared in XAML resolve against this
            // view model.
            BindingContext = vm;
        }
    }
}
