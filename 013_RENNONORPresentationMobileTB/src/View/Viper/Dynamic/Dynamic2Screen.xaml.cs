/*
 * Xamarin.Forms page that hands its appearing event to the view model held in its binding context.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using RENNONOR.Presentation.Mobile.TB.TB_Localization;

using RENNONOR.Presentation.Mobile.TB.ViewModel.Dynamic2.Viper;

namespace RENNONOR.Presentation.Mobile.TB.View.Viper.Dynamic
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dynamic2Screen : ContentPage
    {
        /// <summary>
        /// Evaluates to null when BindingContext is unset or another type, so the binding context
        /// must be set before the page appears.
        /// </summary>
        private Dynamic2ViperMobileViewModel _viperVM { get { return BindingContext as Dynamic2ViperMobileViewModel; } }

        public Dynamic2Screen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs after the base handler.
            _viperVM.OnAppearing();
        }
    }
}
