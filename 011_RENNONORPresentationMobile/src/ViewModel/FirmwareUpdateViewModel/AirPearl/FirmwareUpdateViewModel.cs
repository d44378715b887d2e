/*
 * Specializes the base firmware update screen for one product family. Start keeps the product
 * typed as AirPearlProduct. Battery levels are checked when the screen appears and again before an
 * update starts, and a low level shows a blocking dialog instead of starting. When the user taps
 * Done, Android users are asked to restart their phone before the landing screen replaces this
 * one; other platforms go to landing at once.
 */
using System;
using RENNONOR.Core;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Products;
using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Core.Products.Air;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Presentation.Mobile.Services.Dialog;
using RENNONOR.Presentation.Mobile.ViewModel.HomeViewModel.AirPearl;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;

namespace RENNONOR.Presentation.Mobile.ViewModel.FirmwareUpdateViewModel.AirPearl
{
    public class FirmwareUpdateViewModel : BaseFirmwareUpdateViewModel
    {
        /// <summary>
        /// App titles inserted into the Android restart message; Utilities.IsEvvezoApp decides
        /// which one is used.
        /// </summary>
        public const string TB_APP_TITLE = "Headset Companion";
        public const string SYNBUDS_APP_TITLE = "Wireless Earphones Companion";
        protected AirPearlProduct AirPearlProduct { get; set; }

        public FirmwareUpdateViewModel()
        {
            FWInitState();
        }

        public async override System.Threading.Tasks.Task Start(Product product)
        {
            // The as cast leaves AirPearlProduct null for any other product type, which is why
            // OnAppearing checks it before reading battery levels.
            AirPearlProduct = product as AirPearlProduct;
            await base.Start(product);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            if (AirPearlProduct == null)
                return;

            if (AirPearlProduct.BatteryLevels != null)
                CheckBaterryLevels(AirPearlProduct.BatteryLevels);
        }

        protected override void FWUpdateCompleteState()
        {
            IsVisibleFirmwareInstructions = false;
            base.FWUpdateCompleteState();
        }

        protected override void DoneCommand()
        {
            IsFWUpdateComplete = false;

            // If user still connected to device, we need popup/alert them to restart their phone
            // Otherwise platform will not work with new FW until it is restarted
            if (GlobalState.Instance.NativePlatform == NATIVE_PLATFORM.ANDROID)
            {
                string body = ViewModel.Utilities.Utilities.IsEvvezoApp()
                    ? string.Format(Localized.RestartPhone, SYNBUDS_APP_TITLE)
                    : string.Format(Localized.RestartPhone, TB_APP_TITLE);

                // Navigation waits for the dialog callback, so the landing screen replaces this
                // one only after the user answers the restart prompt.
                ShowDialog(Localized.Important, body, Localized.Later, false, (param) => { SetLandingAsNewNavigationPage(); });
            }
            else
            {
                SetLandingAsNewNavigationPage();
            }
        }

        /// <summary>
        /// Called from the base CancelCommand when this is the last screen and the update is not
        /// critical; the navigation is posted to the main thread and hands the product to the home
        /// screen.
        /// </summary>
        protected override void SetHomeAsNewNavigationPage() => 
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () => await MobileNavigation.SetNewNavigationPageAsync<HomeViewModel.AirPearl.HomeViewModel, Product>(AirPearlProduct));

        protected override void StartUpdateFWCommand()
        {
            if (AirPearlProduct.IsUpdating)
                return;

            // A true result means the low battery dialog was shown, so the update is not started;
            // an update already running is ignored by the check above.
            if (AirPearlProduct.BatteryLevels != null && CheckBaterryLevels(AirPearlProduct.BatteryLevels))
                return;

            base.StartUpdateFWCommand();
        }

        /// <summary>
        /// Returns true when the update must be blocked. With BATTERY_MINIMUM_LEVEL at 0.5, a left
        /// level of 0.5 blocks because the test is inclusive, while 0.6 on both sides returns
        /// false. The dialog's button runs PopupOkCommand, which resets the screen and leaves
        /// through CancelCommand.
        /// </summary>
        protected override bool CheckBaterryLevels(object levels)
        {
            var batteries = levels as BatteryLevels;

            // For these earbuds, we should not allow a FW update to start if either battery level is at or under the minimum level
            if (batteries.LeftPercent <= BATTERY_MINIMUM_LEVEL || batteries.RightPercent <= BATTERY_MINIMUM_LEVEL)
            {
                ShowDialog(Localized.Important, Localized.ImportantUpdateText, Localized.OK, true,
                (param) =>
                {
                    PopupOkCommand();
                });

                return true;
            }

            return false;
        }
    }
}
