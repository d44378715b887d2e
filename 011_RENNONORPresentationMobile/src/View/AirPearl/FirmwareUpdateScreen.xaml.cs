/*
 * Forwards the page's appear and disappear events to its firmware update view model and blocks
 * hardware back navigation.
 */
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.ViewModel.FirmwareUpdateViewModel.AirPearl;

namespace RENNONOR.Presentation.Mobile.View.AirPearl
{
    public partial class FirmwareUpdateScreen : ContentPage
    {
        /// <summary>
        /// Read on every access; BindingContext must hold a FirmwareUpdateViewModel before the page
        /// appears, or the cast yields null.
        /// </summary>
        FirmwareUpdateViewModel _airPearlVM => this.BindingContext as FirmwareUpdateViewModel;

        public FirmwareUpdateScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
             _airPearlVM.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
             _airPearlVM.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the page stays open.
            return true;
        }
    }
}
