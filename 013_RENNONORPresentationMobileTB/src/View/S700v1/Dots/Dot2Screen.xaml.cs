/*
 * Builds a XAML-defined Xamarin.Forms view and binds it to the given home view model.
 */
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v1;

namespace RENNONOR.Presentation.Mobile.TB.View.S700v1.Dots
{
    public partial class Dot2Screen : ContentView
    {
	    public Dot2Screen(HomeS700v1ViewModel vm)
		{
			InitializeComponent();
			// Bindings declared in the XAML markup take their values from vm.
			BindingContext = vm;
		}
    }
}
