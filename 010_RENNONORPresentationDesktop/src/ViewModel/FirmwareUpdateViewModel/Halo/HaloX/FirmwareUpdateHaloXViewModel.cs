/*
 * Adapts the shared firmware update screen for a product that must be a HaloXProduct. Start keeps
 * that reference and halts its settings polling before the base start runs. The appearing text
 * names Xbox mode. Unlike the HaloP screen, update-state checks are left wholly to the base class.
 * Completion adds an alert naming the product.
 */
using System.Threading.Tasks;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Presentation.Desktop.Localization;

namespace RENNONOR.Presentation.Desktop.ViewModel.FirmwareUpdateViewModel.Halo.HaloX
{
    public class FirmwareUpdateHaloXViewModel : FirmwareUpdateViewModel
    {
        #region Firmware Update Variables

        /// <summary>
        /// Assigned only in Start by an "as" cast; any other product type leaves it null, so the
        /// StopPollSettings call there would throw.
        /// </summary>
        private HaloXProduct HaloXProduct { get; set; }

        #endregion

        #region FirmwareUpdateHaloXViewModel constructor

        public FirmwareUpdateHaloXViewModel() : base()
        {
        }

        #endregion

        #region ViewModelBase Methods

        //------------------------------ ViewModel Lifecycle ------------------------------ 

        public override void OnAppearing()
        {
            base.OnAppearing();
            SwitchToPCModeText = string.Format(Localized.SwitchToPCModeText, Localized.XboxMode);
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        public override async Task Start(object objProduct)
        {
            var product = (objProduct as Product);
            HaloXProduct = product as HaloXProduct;
            HaloXProduct.StopPollSettings();  // need to yield PROTOCOL_CHK in order to allow fw update to function

            // Called only after polling has stopped, so the base update flow starts with settings
            // polling already halted.
            await base.Start(product);
        }

        #endregion

        #region FirmwareUpdateViewModel methods

        protected override void FWUpdateCompleteState()
        {
            base.FWUpdateCompleteState();
            // Runs after the base completion handling; the completed-update text is filled with
            // the marketing name.
            ShowAlertDialog(Localized.FirmwareUpdateCompleted, string.Format(Localized.FirmwareUpdateCompletedText, HaloXProduct.MarketingName), Localized.GetConnected, "", null, CompleteAction());
        }

        #endregion
    }
}
