/*
 * Forwards page appearance and disappearance to the bound ModeHaloMobileViewModel, and keeps the
 * hardware back button from leaving the page while that view model reports pairing.
 */
using RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.Halo;
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.TB.View.Halo.Controls;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace RENNONOR.Presentation.Mobile.TB.View.Halo
{
    public partial class ModeButtonScreen : ContentPage
    {
        /// <summary>
        /// The cast yields null unless BindingContext is a ModeHaloMobileViewModel, so one must be
        /// set before the page appears.
        /// </summary>
        ModeHaloMobileViewModel _haloVM
        {
            get
            {
                return BindingContext as ModeHaloMobileViewModel;
            }
        }

        public ModeButtonScreen()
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
            // Returning true marks the back press as handled, so the page stays open during
            // pairing.
            if (_haloVM.ISTXPairing)
                return true;
            return base.OnBackButtonPressed();
        }
    }
}
