using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Air;
using RENNONOR.Core.Products.Air.Listeners;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.AirChatty
{
    /// <summary>
    /// Home screen of the AirChatty, one page: the battery in the title bar, the versions with the
    /// in-app firmware update, and the about links. Listens to the product while the screen shows.
    /// </summary>
    public class HomeAirChattyViewModel : HomeMobileViewModel, IAirChattySettingsListener
    {
        private bool _isFirmwareUpdateVisible;

        private ICommand _firmwareVersionUpdateClickedCommand;

        protected AirChattyProduct AirChattyProduct { get; set; }

        public HomeAirChattyViewModel()
        {
        }

        public override async Task Start(Product product)
        {
            AirChattyProduct = product as AirChattyProduct;
            await base.Start(product);
        }

        /// <summary>
        /// Shows the battery and versions the product has now and listens to it from now on.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            if (AirChattyProduct == null) return;

            AirChattyProduct.SettingsListener = this;

            if (AirChattyProduct.BatteryLevel != null)
            {
                OnBatteryLevelUpdated(AirChattyProduct.BatteryLevel);
            }
            FirmwareVersion = AirChattyProduct.FirmwareVersion?.ToString();
            IsFirmwareUpdateVisible = CheckFirmwareUpdate();
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            if (AirChattyProduct != null && AirChattyProduct.SettingsListener == this)
            {
                AirChattyProduct.SettingsListener = null;
            }
        }

        #region IAirChattySettingsListener

        public void OnBatteryLevelUpdated(AirChattyBatteryLevel level)
        {
            Logger.D($"level: {level}");
            ShowBatteryLevel(level.Percent);
        }

        #endregion

        /// <summary>
        /// The AirChatty is updated in the app, on its own firmware screen.
        /// </summary>
        protected override Task FirmwareUpdateCommand()
        {
            NavigateToFirmwareUpdateScreen(AirChattyProduct);
            return Task.CompletedTask;
        }

        public bool IsFirmwareUpdateVisible
        {
            get => _isFirmwareUpdateVisible;
            set
            {
                _isFirmwareUpdateVisible = value;
                OnPropertyChanged(nameof(IsFirmwareUpdateVisible));
            }
        }

        public ICommand FirmwareVersionUpdateClickedCommand => _firmwareVersionUpdateClickedCommand ?? (_firmwareVersionUpdateClickedCommand = new Command(async () =>
            await FirmwareUpdateCommand()));
    }
}
