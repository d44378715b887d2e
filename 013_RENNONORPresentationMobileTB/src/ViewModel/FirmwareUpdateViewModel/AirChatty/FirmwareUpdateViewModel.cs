using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Air;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.AirChatty;
using RENNONOR.Presentation.Mobile.ViewModel.FirmwareUpdateViewModel;
using Localized = RENNONOR.Presentation.Mobile.Localization.Localized;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.FirmwareUpdateViewModel.AirChatty
{
    /// <summary>
    /// The AirChatty's firmware update screen. The update does not start while its battery is low.
    /// The product's picture shows with the instructions and while the update runs; the error, the
    /// reconnecting and the completed states show their own pictures and instructions.
    /// </summary>
    public class FirmwareUpdateViewModel : BaseFirmwareUpdateViewModel
    {
        private bool _isProductImageVisible;

        protected AirChattyProduct AirChattyProduct { get; set; }

        public FirmwareUpdateViewModel()
        {
        }

        public override async Task Start(Product product)
        {
            AirChattyProduct = product as AirChattyProduct;
            await base.Start(product);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            if (AirChattyProduct == null)
                return;

            // Warns about a low battery as soon as the screen shows, before the user taps update.
            if (AirChattyProduct.BatteryLevel != null && !IsVisibleUpdatingFirmware)
                CheckBaterryLevels(AirChattyProduct.BatteryLevel);
        }

        protected override void FWInitState()
        {
            base.FWInitState();
            IsProductImageVisible = true;
        }

        protected override void FWUpdateState()
        {
            base.FWUpdateState();
            IsProductImageVisible = true;
        }

        protected override void FWUpdateFailedState()
        {
            base.FWUpdateFailedState();
            IsProductImageVisible = false;
        }

        protected override void FWUpdateCompleteState()
        {
            // The base leaves the instructions flag alone here; the completed state has its own.
            IsVisibleFirmwareInstructions = false;
            base.FWUpdateCompleteState();
            IsProductImageVisible = false;
        }

        protected override void FWUpdateInternetErrorState()
        {
            base.FWUpdateInternetErrorState();
            IsProductImageVisible = false;
        }

        protected override void ReconnectingProductState()
        {
            base.ReconnectingProductState();
            IsProductImageVisible = false;
        }

        protected override void SetHomeAsNewNavigationPage() =>
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () => await MobileNavigation.SetNewNavigationPageAsync<HomeAirChattyViewModel, Product>(AirChattyProduct));

        protected override void StartUpdateFWCommand()
        {
            // A second tap while an update runs must not start another one.
            if (AirChattyProduct.IsUpdating)
                return;

            // A true result means the warning dialog is already shown, so the update does not
            // start.
            if (CheckBaterryLevels(AirChattyProduct.BatteryLevel))
                return;

            base.StartUpdateFWCommand();
        }

        /// <summary>
        /// Returns true when the update must be blocked: the battery is at or under the minimum
        /// level. A battery not reported yet does not block it.
        /// </summary>
        protected override bool CheckBaterryLevels(object level)
        {
            var battery = level as AirChattyBatteryLevel;

            if (battery != null && battery.Percent <= BATTERY_MINIMUM_LEVEL)
            {
                // Confirming the dialog runs PopupOkCommand, which by default cancels and leaves
                // this screen.
                ShowDialog(Localized.Important, Localized.ImportantUpdateText, Localized.OK, true,
                (param) =>
                {
                    PopupOkCommand();
                });

                return true;
            }

            return false;
        }

        public bool IsProductImageVisible
        {
            get => _isProductImageVisible;
            set
            {
                _isProductImageVisible = value;
                OnPropertyChanged(nameof(IsProductImageVisible));
            }
        }
    }
}
