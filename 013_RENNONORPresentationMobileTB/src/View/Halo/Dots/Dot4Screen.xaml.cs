/*
 * Builds this view from its XAML and binds it to the halo view model passed in by the caller.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Halo;
using RENNONOR.Presentation.Mobile.TB.Converters;

namespace RENNONOR.Presentation.Mobile.TB.View.Halo.Dots
{
	public partial class Dot4Screen : ContentView
	{
		public Dot4Screen (HomeHaloMobileViewModel vm)
		{
			InitializeComponent ();

			// Child elements created from the XAML inherit this context, so their bindings read
			// from the given view model.
			BindingContext = vm;
		}
	}
}
