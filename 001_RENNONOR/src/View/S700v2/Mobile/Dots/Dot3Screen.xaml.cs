/*
 * Builds a compiled XAML content view whose bindings read from the S700v2 home view model handed
 * in by the caller.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Helpers;
using RENNONOR.Resources.Localization;
using RENNONOR.ViewModel.HomeViewModel.S700v2;

namespace RENNONOR.View.S700v2.Mobile.Dots
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dot3Screen : ContentView
    {
        public Dot3Screen(HomeS700v2ViewModel vm)
        {
            InitializeComponent();
            // XAML bindings created by InitializeComponent resolve against this caller-supplied
            // view model instance.
            BindingContext = vm;
        }
    }
}
