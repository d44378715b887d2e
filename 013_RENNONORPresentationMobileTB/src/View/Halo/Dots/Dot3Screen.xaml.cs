/*
 * Shows a Xamarin.Forms content view, compiled from its XAML at build time, whose bindings read
 * from the supplied home halo view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Halo;
namespace RENNONOR.Presentation.Mobile.TB.View.Halo.Dots
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dot3Screen : ContentView
    {
        public Dot3Screen(HomeHaloMobileViewModel vm)
        {
            // Builds the child elements declared in the XAML, which inherit the binding context
            // set on the next line.
            InitializeComponent();
            BindingContext = vm;
        }

    }
}
