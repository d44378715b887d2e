/*
 * Builds a Xamarin.Forms view from its XAML markup and binds it to the given home view model.
 */
namespace RENNONOR.Presentation.Mobile.TB.View.Viper.Dots {
    using System.Diagnostics.CodeAnalysis;
    using global::Xamarin.Forms;
    using global::Xamarin.Forms.Xaml;
    using RENNONOR.Presentation.Mobile.Converters;
    using RENNONOR.Presentation.Mobile.Localization;
    using RENNONOR.Presentation.Mobile.TB.TB_Localization;

    public partial class Dot4Screen : global::Xamarin.Forms.ContentView {

        public Dot4Screen(RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Viper.HomeViperViewModel vm) {
            this.InitializeComponent();
            // Assigned after InitializeComponent, so it replaces any context set in markup; child
            // controls inherit it.
            this.BindingContext = vm;
        }
    }
}
