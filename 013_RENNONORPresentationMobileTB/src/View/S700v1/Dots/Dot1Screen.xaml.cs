/*
 * Builds a Xamarin.Forms content view from its compiled XAML and binds it to the home view model
 * the caller passes in.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using RENNONOR.Presentation.Mobile.TB.View.Controls.Sliders;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v1;
using RENNONOR.Presentation.Mobile.View.Controls.Label;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;

namespace RENNONOR.Presentation.Mobile.TB.View.S700v1.Dots
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dot1Screen : ContentView
	{
		public Dot1Screen(HomeS700v1ViewModel vm)
		{
			InitializeComponent();
			// Set after InitializeComponent so the XAML-created child elements inherit this view
			// model as their binding source.
			BindingContext = vm;
		}
	}
}
