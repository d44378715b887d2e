/*
 * Content view with compiled XAML that loads its controls, then binds them to the home view model
 * passed to its constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Viper;

namespace RENNONOR.Presentation.Mobile.TB.View.Viper.Dots
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dot3Screen : ContentView
    {
        public Dot3Screen(HomeViperViewModel vm)
        {
            InitializeComponent();

            // Assigned after InitializeComponent, so the controls created from XAML exist when
            // their bindings resolve against this view model.
            this.BindingContext = vm;
        }
    }
}
