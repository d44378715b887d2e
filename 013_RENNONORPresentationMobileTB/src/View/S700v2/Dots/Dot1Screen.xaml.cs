/*
 * Shows a Xamarin.Forms view whose XAML bindings read from the S700v2 home view model passed to
 * its constructor.
 */
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v2;
using RENNONOR.Presentation.Mobile.TB.View.Controls;

namespace RENNONOR.Presentation.Mobile.TB.View.S700v2.Dots
{
    public partial class Dot1Screen : ContentView
    {
        public Dot1Screen(HomeS700v2ViewModel vm)
        {
            InitializeComponent();
            BindingContext = vm;
        }
    }
}
