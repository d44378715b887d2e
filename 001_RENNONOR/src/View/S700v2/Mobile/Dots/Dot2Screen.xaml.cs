/*
 * Xamarin.Forms content view, compiled from XAML at build time, that takes the supplied home view
 * model as its binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.ViewModel.HomeViewModel.S700v2;

namespace RENNONOR.View.S700v2.Mobile.Dots
{	
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Dot2Screen : ContentView
    {
        public Dot2Screen(HomeS700v2ViewModel vm)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the elements it created inherit this context.
            BindingContext = vm;
        }
    }
}
