/*
 * Builds a Xamarin.Forms content view from compiled XAML and binds it to the home view model that
 * its creator passes in.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Mobile.ViewModel.HomeViewModel.AirPearl;

namespace RENNONOR.Presentation.Mobile.View.AirPearl.Dots
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dot2Screen : ContentView
    {
        public Dot2Screen(HomeViewModel vm)
        {
            InitializeComponent();
            BindingContext = vm;
        }
    }
}
