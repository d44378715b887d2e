/*
 * Loads its XAML layout and binds it to the HomeS700v1ViewModel instance supplied by the caller.
 */
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v1;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB.View.S700v1.Dots
{
    public partial class Dot3Screen : ContentView
    {
        public Dot3Screen(HomeS700v1ViewModel vm)
        {
            InitializeComponent();

            // XAML bindings in this view resolve against the passed view model.
            BindingContext = vm;
        }
    }
}
