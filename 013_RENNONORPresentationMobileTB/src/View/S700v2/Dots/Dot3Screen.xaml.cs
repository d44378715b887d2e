/*
 * Builds this content view from its XAML and binds its controls to the supplied home view model.
 */
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v2;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.View.S700v2.Dots
{
    public partial class Dot3Screen : ContentView
    {
        public Dot3Screen(HomeS700v2ViewModel vm)
        {
            InitializeComponent();
            // The XAML bindings resolve against this caller-supplied view model instance.
            BindingContext = vm;
        }
    }
}
