/*
 * Content view that builds its compiled XAML layout, then binds it to the supplied
 * HomeViperMobileViewModel.
 */
using Autofac;
using Autofac.Features.ResolveAnything;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.ViewModel.HomeViewModel;
using RENNONOR.ViewModel.HomeViewModel.Viper.Mobile;

namespace RENNONOR.View.Viper.Mobile.Dots
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dot4Screen : ContentView
    {
		public Dot4Screen ( HomeViperMobileViewModel vm )
		{
			InitializeComponent();

			// Runs after InitializeComponent so that the XAML-created elements exist and resolve
			// their bindings against vm.
			this.BindingContext = vm;
		}
	}
}
