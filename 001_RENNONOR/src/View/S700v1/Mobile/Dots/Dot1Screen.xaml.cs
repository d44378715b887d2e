/*
 * Builds its compiled XAML layout and binds it to the S700v1 home view model that the caller
 * passes in.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using RENNONOR.ViewModel;
using RENNONOR.ViewModel.HomeViewModel.S700v1;

using RENNONOR.Resources.Localization;

namespace RENNONOR.View.S700v1.Mobile.Dots
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dot1Screen : ContentView
    {
        public Dot1Screen(HomeS700v1ViewModel vm)
        {
            InitializeComponent();

            // Bindings in the XAML layout resolve against this view model, which the caller
            // supplies.
            BindingContext = vm;
        }
    }
}
