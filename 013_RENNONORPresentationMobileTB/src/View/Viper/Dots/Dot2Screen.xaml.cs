/*
 * Content view, with XAML compiled at build time, that binds its markup to the HomeViperViewModel
 * passed to its constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Viper;
using RENNONOR.Presentation.Mobile.View.Controls.Label;

namespace RENNONOR.Presentation.Mobile.TB.View.Viper.Dots
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dot2Screen : ContentView
    {
        public Dot2Screen(HomeViperViewModel vm)
        {
            InitializeComponent();
            // The elements built from the XAML inherit this view model as their binding context.
            BindingContext = vm;
        }
    }
}
