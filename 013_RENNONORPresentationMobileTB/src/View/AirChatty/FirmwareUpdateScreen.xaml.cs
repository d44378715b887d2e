/*
 * Firmware update page that passes its appearing and disappearing events to its binding-context
 * view model and blocks the hardware back button.
 */
using RENNONOR.Presentation.Mobile.TB.ViewModel.FirmwareUpdateViewModel.AirChatty;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB.View.AirChatty
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FirmwareUpdateScreen : ContentPage
    {
        /// <summary>
        /// Yields null when BindingContext is unset or another type, which makes the lifecycle
        /// calls below throw.
        /// </summary>
        private FirmwareUpdateViewModel _airChattylVM => BindingContext as FirmwareUpdateViewModel;

        public FirmwareUpdateScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _airChattylVM.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _airChattylVM.OnDisappearing();
        }

        /// <summary>
        /// Returning true marks the press as handled, so the page is not popped.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            //Don't allow user to go back.
            return true;
        }
    }
}
