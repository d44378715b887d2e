/*
 * Xamarin.Forms content view built from compiled XAML that displays its markup against the
 * HomeViperViewModel passed in by the caller.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Viper;

namespace RENNONOR.Presentation.Mobile.TB.View.Viper.Dots
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dot1Screen : ContentView
    {
		public Dot1Screen(HomeViperViewModel vm)
		{
			InitializeComponent();
			// Bindings declared in the XAML markup resolve against this view model.
			this.BindingContext = vm;
		}
	}
}
