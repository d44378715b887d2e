/*
 * Adapts the shared firmware update screen for a product that must be a HaloPProduct. Start keeps
 * that reference and halts its settings polling before handing the product to the base start. The
 * appearing text names PlayStation mode. The update-state check stops early once the device is no
 * longer updating, is out of bootloader mode and reports the BIND transmitter state. Completion
 * adds an alert naming the product.
 */
using System.Threading.Tasks;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;
using RENNONOR.Presentation.Desktop.Localization;

namespace RENNONOR.Presentation.Desktop.ViewModel.FirmwareUpdateViewModel.Halo.HaloP
{
    public class FirmwareUpdateHaloPViewModel : FirmwareUpdateViewModel
    {
        #region Firmware Update Variables

        /// <summary>
        /// Assigned only in Start, through an "as" cast, so it is null for any other product type,
        /// and the StopPollSettings call there would then throw before base.Start runs.
        /// </summary>
        private HaloPProduct HaloPProduct { get; set; }

        #endregion

        #region FirmwareUpdateHaloPViewModel constructor

        public FirmwareUpdateHaloPViewModel() : base()
        {
        }

        #endregion

        #region ViewModelBase Methods

        //------------------------------ ViewModel Lifecycle ------------------------------ 
         
        public override void OnAppearing()
        {
            base.OnAppearing();
            // Fills the localized format string with the PlayStation mode name; the HaloX screen
            // fills the same text with Xbox mode.
            SwitchToPCModeText = string.Format(Localized.SwitchToPCModeText, Localized.PlayStationMode);
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        public override async Task Start(object objProduct)
        {
            var product = (objProduct as Product);
            HaloPProduct = product as HaloPProduct;
            HaloPProduct.StopPollSettings();  // need to yield PROTOCOL_CHK in order to allow fw update to function

            await base.Start(product);
        }

        #endregion

        #region FirmwareUpdateViewModel methods

        protected override bool FWUpdateState()
        {
            // All three conditions must hold; if any one fails, for example while still in
            // bootloader mode, the base class decides the state.
            if (!Product.IsUpdating &&
                !Product.IsInBootloaderMode &&
                HaloPProduct.TXState == Constants.TX_STATE.BIND)
            {
                //done
                AreInstrunctionsVisible = false;
                IsWaveLoading = false;

                // In the finished state, instructions and the wave loader are hidden and the
                // switch-to-PC-mode prompt is shown in PlayStation platform mode, then false is
                // returned without calling the base.
                IsSwitchToPCModeVisible = true;
                IsPlayStationPlatformMode = true;

                return false;
            }

            return base.FWUpdateState();
        }

        protected override void FWUpdateCompleteState()
        {
            base.FWUpdateCompleteState();
            // Runs after the base completion handling; the message gets the product's marketing
            // name and uses GetConnected as the button text.
            ShowAlertDialog(Localized.FirmwareUpdateCompleted, string.Format(Localized.FirmwareUpdateCompletedText, HaloPProduct.MarketingName), Localized.GetConnected, "", null, CompleteAction());
        }

        #endregion
    }
}
