/*
 * Specializes the S700v2X home screen for the Quick7 MXP receiver by reusing the inherited level
 * listening and changing only the navigation targets and the display values. OnAppearing and
 * OnDisappearing defer to the base class, which registers and clears the X settings listener and
 * keeps game and chat levels in sync. Wheel and mode taps open the Quick7 MXP pages instead of the
 * generic S700v2X ones. IsTransmitterConnected and TransmitterMode gain change notification here.
 */
using System;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.S700v2.Quick7MXP;
using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.S700v2.Quick7MXP;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Utilities;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v2.Quick7MXP
{
    public class HomeQuick7MXPViewModel : HomeS700v2XMobileViewModel
    {
        protected Quik7MXPRXProduct Quik7MXPProduct { get; set; }

        public HomeQuick7MXPViewModel()
        {
        }

        public override void OnAppearing()
        {
            // The base call has already registered the listener and loaded levels and function
            // names before this method returns.
            base.OnAppearing();
            if (Quik7MXPProduct == null)
            {
                return;
            }
        }

        public override void OnDisappearing()
        {
            // Listener removal happens entirely in the base implementation.
            base.OnDisappearing();
        }

        protected override void WheelClicked()
        {
            Logger.T("");
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Opens the Quick7 MXP wheel page, passing the base S700v2Product property, on the
                // main thread.
                await MobileNavigation
                    .NavigateToAsync<RENNONOR.Presentation.Mobile.TB.ViewModel
                    .HeadphoneWheelViewModel.S700v2.Quick7MXP.HeadphoneWheelQuick7MXPMobileViewModel, Product>(S700v2Product);
            });
        }

        protected override void ModeClicked()
        {
            Logger.T("");
            Device.BeginInvokeOnMainThread(async () =>
            {
                await MobileNavigation.NavigateToAsync<ModeQuick7MXPMobileViewModel, Product>(S700v2Product);
            });
        }

        public override String SubText => "GEN 2 MAX";
        public override String ProductImage => "im_quick7.png";
        /// <summary>
        /// Game volume is hidden and the Quick7 flag is false, while the console type stays Xbox as
        /// in the base class.
        /// </summary>
        public override bool IsGameVolumenLevelVisible => false;
        public override bool IsQuick7 => false;
        public override CONSOLE_TYPE Console => CONSOLE_TYPE.XBOX;
        private bool _isTransmitterConnected = false;
        /// <summary>
        /// Replaces the base auto-property with a backing field that raises PropertyChanged only
        /// when the value actually changes.
        /// </summary>
        public override bool IsTransmitterConnected
        {
            get => _isTransmitterConnected;
            set
            {
                if (_isTransmitterConnected == value)
                {
                    return;
                }
                _isTransmitterConnected = value;
                OnPropertyChanged();
            }
        }
        private DUAL_MODE _transmitterMode;
        /// <summary>
        /// Like IsTransmitterConnected, only a different value updates the field and notifies
        /// bindings.
        /// </summary>
        public override DUAL_MODE TransmitterMode 
        {
            get => _transmitterMode;
            set 
            {
                if (_transmitterMode == value)
                {
                    return;
                }
                _transmitterMode = value;
                OnPropertyChanged();
            }
        }
    }
}
