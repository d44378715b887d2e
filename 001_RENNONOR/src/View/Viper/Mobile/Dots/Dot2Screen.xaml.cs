/*
 * Xamarin.Forms content view that builds its compiled XAML layout, then binds it to the
 * HomeViperMobileViewModel given to its constructor.
 */
using RENNONOR.ViewModel.HomeViewModel.Viper.Mobile;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.View.Viper.Mobile.Dots
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dot2Screen : ContentView
    {
        //-------------------------------------------------------------
        public Dot2Screen(HomeViperMobileViewModel vm)
        {
            InitializeComponent();
            // Set after InitializeComponent so the XAML bindings just created resolve against the
            // supplied view model.
            this.BindingContext = vm;
        }
        //-------------------------------------------------------------


    }
}
