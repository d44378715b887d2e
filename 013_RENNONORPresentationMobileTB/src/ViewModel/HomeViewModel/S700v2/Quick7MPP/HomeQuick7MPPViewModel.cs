/*
 * Drives the home screen for the Quick7 MPP receiver by listening to MPP settings and showing
 * which function the headphone wheel and mode button currently perform. The transmitter state
 * picks a DUAL_MODE. That mode then decides which of the four remappable-function callbacks may
 * update HeadphoneWheelName and ModeName: PC and disconnected states show the PC-mode functions,
 * and the PlayStation state shows the console-mode ones. OnTXStateChanged always sets
 * TransmitterMode before calling those callbacks, because each callback switches on it. For
 * example, TX_STATE.PC sets mode PC, refreshes both names from the PC-mode functions, and from
 * then on console-mode callbacks change nothing until the state becomes PS.
 */
using System;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.S700v2;
using static RENNONOR.Core.Products.S700v2.IOMessages.DIAG.Constants;
using RENNONOR.Core.Products.S700v2.Listeners;
using RENNONOR.Core.Products.S700v2.Quick7MPP;
using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HeadphoneWheelViewModel.S700v2.Quick7MPP;
using RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.S700v2.Quick7MPP;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Utilities;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v2.Quick7MPP
{
    public class HomeQuick7MPPViewModel : HomeS700v2PMobileViewModel, IMPPSettingsListener
    {
        protected QuikMPPRXProduct Quik7MPPProduct { get; set; }

        public HomeQuick7MPPViewModel() : base()
        {
        }

        public override Task Start(Product product)
        {
            // Yields null when the product is not a QuikMPPRXProduct, and the listener methods
            // below then stay unregistered.
            Quik7MPPProduct = product as QuikMPPRXProduct;
            return base.Start(product);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            if (Quik7MPPProduct == null)
            {
                return;
            }
            Quik7MPPProduct.MPPSettingsListener = this;
            // Replays the current transmitter state so mode, connection flag and both names match
            // the device before any callback arrives.
            OnTXStateChanged(Quik7MPPProduct.TXState);
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            // Skipped if the product was not of type QuikMPPRXProduct, because OnAppearing returned
            // before setting the listener.
            if (Quik7MPPProduct == null)
            {
                return;
            }
            Quik7MPPProduct.MPPSettingsListener = null;
        }

        protected override void WheelClicked()
        {
            Logger.T("");
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Navigation passes the base S700v2Product property as the page parameter, posted
                // to the main thread.
                await MobileNavigation.NavigateToAsync<HeadphoneWheelQuick7MPPMobileViewModel, Product>(S700v2Product);
            });
        }

        protected override void ModeClicked()
        {
            Logger.T("");
            Device.BeginInvokeOnMainThread(async () =>
            {
                await MobileNavigation.NavigateToAsync<ModeQuick7MPPMobileViewModel, Product>(S700v2Product);
            });
        }

        public void OnTXStateChanged(TX_STATE mode)
        {
            // TX_STATE values other than PS, PC and DISCONNECT fall through the switch and leave
            // mode, connection flag and names unchanged.
            switch(mode)
            {
                case TX_STATE.PS:
                    TransmitterMode = DUAL_MODE.PLAYSTATION;
                    IsTransmitterConnected = true;
                    OnConsoleModeRemappableEncoderFunctionChanged(Quik7MPPProduct.ConsoleModeRemappableEncoderFunction);
                    OnConsoleModeRemappableButtonFunctionChanged(Quik7MPPProduct.ConsoleModeRemappableButtonFunction);
                    break;
                case TX_STATE.PC:
                    TransmitterMode = DUAL_MODE.PC;
                    IsTransmitterConnected = true;
                    OnPCModeRemappableEncoderFunctionChanged(Quik7MPPProduct.PCModeRemappableEncoderFunction);
                    OnPCModeRemappableButtonFunctionChanged(Quik7MPPProduct.PCModeRemappableButtonFunction);
                    break;
                case TX_STATE.DISCONNECT:
                    // While disconnected the screen still shows the PC-mode functions, because the
                    // PC callbacks accept DISCONNECT as well as PC.
                    TransmitterMode = DUAL_MODE.DISCONNECT;
                    IsTransmitterConnected = false;
                    OnPCModeRemappableEncoderFunctionChanged(Quik7MPPProduct.PCModeRemappableEncoderFunction);
                    OnPCModeRemappableButtonFunctionChanged(Quik7MPPProduct.PCModeRemappableButtonFunction);
                    break;
            }
        }

        public void OnPCModeRemappableEncoderFunctionChanged(MPP_REMAPPABLE_ENCODER_FUNCTION function)
        {
            // Ignored in PLAYSTATION mode, so a PC-mode remap never overwrites the console-mode
            // name shown on screen.
            switch(TransmitterMode)
            {
                case DUAL_MODE.PC:
                case DUAL_MODE.DISCONNECT:
                    HeadphoneWheelName = RENNONOR
                        .Presentation
                        .Mobile
                        .TB
                        .ViewModel
                        .Utilities
                        .Utilities
                        .LocalizedName(function);
                    break;
            }
        }

        public void OnPCModeRemappableButtonFunctionChanged(MPP_REMAPPABLE_BUTTON_FUNCTION function)
        {
            switch (TransmitterMode)
            {
                case DUAL_MODE.PC:
                case DUAL_MODE.DISCONNECT:
                    ModeName = RENNONOR
                        .Presentation
                        .Mobile
                        .TB
                        .ViewModel
                        .Utilities
                        .Utilities
                        .LocalizedName(function); 
                    break;
            }
        }

        public void OnConsoleModeRemappableEncoderFunctionChanged(MPP_REMAPPABLE_ENCODER_FUNCTION function)
        {
            // Only PLAYSTATION mode accepts console-mode functions; in PC or DISCONNECT the call
            // is dropped.
            switch (TransmitterMode)
            {
                case DUAL_MODE.PLAYSTATION:
                    HeadphoneWheelName = RENNONOR
                        .Presentation
                        .Mobile
                        .TB
                        .ViewModel
                        .Utilities
                        .Utilities
                        .LocalizedName(function); ;
                    break;
            }
        }

        public void OnConsoleModeRemappableButtonFunctionChanged(MPP_REMAPPABLE_BUTTON_FUNCTION function)
        {
            switch (TransmitterMode)
            {
                case DUAL_MODE.PLAYSTATION:
                    ModeName = RENNONOR
                        .Presentation
                        .Mobile
                        .TB
                        .ViewModel
                        .Utilities
                        .Utilities
                        .LocalizedName(function);
                    break;
            }
        }

        public override String SubText => "GEN 2 MAX";
        public override String ProductImage => "im_quick7.png";
        /// <summary>
        /// Unlike the MXP variant, this model reports the game volume level as visible and
        /// identifies itself as a Quick7.
        /// </summary>
        public override bool IsGameVolumenLevelVisible => true;
        public override bool IsQuick7 => true;
        public override CONSOLE_TYPE Console => CONSOLE_TYPE.PLAYSTATION;
        private bool _isTransmitterConnected = false;
        /// <summary>
        /// Backing field plus change check replaces the base auto-property, so the view is notified
        /// when OnTXStateChanged flips the connection flag.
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
        /// Raises PropertyChanged only on a real change; callbacks read this value, so it must be
        /// set before them in OnTXStateChanged.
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
