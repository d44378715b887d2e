/*
 * Xamarin.Forms page that passes its appearing and disappearing events to the halo view model
 * bound as its BindingContext. It also ignores the hardware back button while that view model
 * reports ISTXPairing.
 */
using RENNONOR.Presentation.Mobile.TB.ViewModel.HeadphoneWheelViewModel.Halo;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB.View.Halo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HeadphoneWheelScreen : ContentPage
    {
        /// <summary>
        /// Read from BindingContext on every access, so it always uses the view model bound at call
        /// time.
        /// </summary>
        private HeadphoneWheelHaloMobileViewModel _haloVM => this.BindingContext as HeadphoneWheelHaloMobileViewModel;

        public HeadphoneWheelScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _haloVM.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _haloVM.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            if (_haloVM.ISTXPairing)
            {
                // Returning true marks the back press as handled, so the page stays open while
                // pairing runs.
                return true;
            }

            return base.OnBackButtonPressed();
        }
    }
}
