/*
 * Content view that shows the given home view model through its XAML bindings.
 */
using Xamarin.Forms;
using RENNONOR.ViewModel.HomeViewModel.S700v1;

namespace RENNONOR.View.S700v1.Mobile.Dots
{
    public partial class Dot2Screen : ContentView
    {

        public Dot2Screen(HomeS700v1ViewModel vm)
        {
            InitializeComponent();
            // Set after InitializeComponent has built the XAML elements, so they inherit this
            // context.
            this.BindingContext = vm;
        }
    }
}
