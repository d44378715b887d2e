/*
 * Forwards the page's appearing and disappearing events to its bound view model, and keeps the
 * back button from leaving the page while that view model reports pairing.
 */
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.TB.ViewModel.AutoShutOffViewModel.Halo;

namespace RENNONOR.Presentation.Mobile.TB.View.Halo
{
    public partial class AutoShutOffScreen : ContentPage
    {
        /// <summary>
        /// Cast afresh on each access, so BindingContext must hold this view model type before the
        /// page appears.
        /// </summary>
        AutoShutOffHaloMobileViewModel _haloVM
        {
            get => BindingContext as AutoShutOffHaloMobileViewModel;
        }
        public AutoShutOffScreen()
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
                // Returning true marks the press as handled, so the page stays open.
                return true;
            }

            return base.OnBackButtonPressed();
        }
    }
}
