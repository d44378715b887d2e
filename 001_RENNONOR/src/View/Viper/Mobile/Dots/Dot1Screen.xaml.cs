/*
 * Compiled XAML view that takes the home view model from its constructor and uses it as its
 * binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Resources.Localization;
using RENNONOR.ViewModel.HomeViewModel.Viper.Mobile;
namespace RENNONOR.View.Viper.Mobile.Dots
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dot1Screen : ContentView
    {
        public Dot1Screen(HomeViperMobileViewModel vm)
        {
            InitializeComponent();
            // A null vm leaves the XAML bindings with no source.
            BindingContext = vm;
        }
    }
}
