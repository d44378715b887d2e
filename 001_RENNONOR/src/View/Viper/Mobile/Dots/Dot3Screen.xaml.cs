/*
 * Xamarin.Forms content view that builds its XAML layout and binds it to the caller's mobile home
 * view model.
 */
using Xamarin.Forms;
using RENNONOR.ViewModel.HomeViewModel.Viper.Mobile;

namespace RENNONOR.View.Viper.Mobile.Dots
{
    public partial class Dot3Screen : ContentView
    {
        #region Constructor

        public Dot3Screen(HomeViperMobileViewModel vm)
        {
            InitializeComponent();
            // XAML bindings in this view resolve against this shared view model instance.
            BindingContext = vm;
        }

        #endregion
    }
}
