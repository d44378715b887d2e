/*
 * Xamarin.Forms content view whose XAML bindings read from the home view model its caller
 * supplies.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.ViewModel.HomeViewModel.S700v1;

namespace RENNONOR.View.S700v1.Mobile.Dots
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dot3Screen : ContentView
    {
        public Dot3Screen(HomeS700v1ViewModel vm)
        {
            InitializeComponent();

            // Bindings loaded by InitializeComponent resolve against this view model.
            BindingContext = vm;
        }
    }
}
