using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Air;
using RENNONOR.Core.Products.Air.Listeners;
using RENNONOR.Core.ViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;

namespace RENNONOR.Presentation.Mobile.ViewModel.HomeViewModel.AirPearl
{
    /// <summary>
    /// Home screen of the AirPearl / SYN Buds earbuds: a carousel of two pages. The first shows the
    /// battery of each earbud and game mode, and leads to the case battery, equalizer and tap
    /// functions screens; the second is the about page (versions, firmware update, links, restore
    /// settings, diagnostics). Listens to the product while the screen shows.
    /// </summary>
    public class HomeViewModel : BaseHomeViewModel, IAirPearlSettingsListener
    {
        private double _leftBateryPercentage = -1;
        private double _rightBateryPercentage = -1;
        private bool _isGameModeOn;
        private string _equalizerName = string.Empty;
        private bool _isFirmwareUpdateVisible;

        private ICommand _caseBatteryClickedCommand;
        private ICommand _equalizerClickedCommand;
        private ICommand _functionsClickedCommand;
        private ICommand _restoreSettingsClickedCommand;
        private ICommand _firmwareVersionUpdateClickedCommand;
        private ICommand _faqClickedCommand;
        private ICommand _techSupportClickedCommand;
        private ICommand _twitterClickedCommand;
        private ICommand _instagramClickedCommand;
        private ICommand _facebookClickedCommand;
        private ICommand _youTubeClickedCommand;

        protected AirPearlProduct AirPearlProduct { get; set; }

        public HomeViewModel()
        {
        }

        public override async Task Start(Product product)
        {
            AirPearlProduct = product as AirPearlProduct;
            await base.Start(product);
            OnAppearing();
        }

        /// <summary>
        /// Shows what the product last reported and listens to it from now on.
        /// </summary>
        public void OnAppearing()
        {
            if (AirPearlProduct == null) return;

            AirPearlProduct.SettingsListener = this;

            if (AirPearlProduct.BatteryLevels != null)
            {
                OnBatteryLevelsUpdated(AirPearlProduct.BatteryLevels);
            }
            if (AirPearlProduct.AudioPreset != null)
            {
                OnAudioPresetUpdated(AirPearlProduct.AudioPreset.Mode);
            }
            _isGameModeOn = AirPearlProduct.GameModeEnabled;
            OnPropertyChanged(nameof(IsGameModeOn));

            FirmwareVersion = AirPearlProduct.FirmwareVersion?.ToString();
            IsFirmwareUpdateVisible = CheckFirmwareUpdate();
        }

        /// <summary>
        /// The firmware prompt, once per view model when the screen first builds its pages (as 001's
        /// home screens did): a newer recommended or mandatory firmware (FWCheckUpdates) is offered,
        /// and as the earbuds update in the app, the dialog's button opens the update screen.
        /// </summary>
        public void FWCheckUpdatesPrompt()
        {
            try
            {
                FWCheckUpdates(Product);
            }
            catch (Core.Utilities.FirmwareUpdateException e)
            {
                Logger.I(e.Message);
                ShowUpdateFWMessage(e.Title, e.Body, e.IsHighPriority, ok => NavigateToFirmwareUpdateScreen(Product), cancel => { });
            }
        }

        public void OnDisappearing()
        {
            if (AirPearlProduct != null && AirPearlProduct.SettingsListener == this)
            {
                AirPearlProduct.SettingsListener = null;
            }
        }

        #region IAirPearlSettingsListener

        public void OnBatteryLevelsUpdated(BatteryLevels levels)
        {
            // The battery bars take whole percentages.
            LeftBateryPercentage = Math.Round(levels.LeftPercent * 100);
            RightBateryPercentage = Math.Round(levels.RightPercent * 100);
        }

        public void OnButtonFunctionsUpdated(ButtonFunctions functions)
        {
            Logger.D($"functions: {functions}");
        }

        public void OnAudioPresetUpdated(AUDIO_PRESET_MODE mode)
        {
            EqualizerName = mode.LocalizedName();
        }

        public void OnGameModeEnabledUpdated(bool enabled)
        {
            // Set on the field, so a value from the earbuds is not sent back to them.
            _isGameModeOn = enabled;
            OnPropertyChanged(nameof(IsGameModeOn));
        }

        #endregion

        #region Properties

        public double LeftBateryPercentage
        {
            get => _leftBateryPercentage;
            set
            {
                _leftBateryPercentage = value;
                OnPropertyChanged(nameof(LeftBateryPercentage));
            }
        }

        public double RightBateryPercentage
        {
            get => _rightBateryPercentage;
            set
            {
                _rightBateryPercentage = value;
                OnPropertyChanged(nameof(RightBateryPercentage));
            }
        }

        /// <summary>
        /// The game mode switch: a change the user makes goes to the earbuds.
        /// </summary>
        public bool IsGameModeOn
        {
            get => _isGameModeOn;
            set
            {
                if (_isGameModeOn == value) return;
                _isGameModeOn = value;
                OnPropertyChanged(nameof(IsGameModeOn));

                if (AirPearlProduct != null && AirPearlProduct.GameModeEnabled != value)
                {
                    AirPearlProduct.GameModeEnabled = value;
                }
            }
        }

        /// <summary>
        /// The name of the active EQ preset.
        /// </summary>
        public string EqualizerName
        {
            get => _equalizerName;
            set
            {
                _equalizerName = value;
                OnPropertyChanged(nameof(EqualizerName));
            }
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

        #endregion

        #region Commands

        public ICommand CaseBatteryClickedCommand => _caseBatteryClickedCommand ?? (_caseBatteryClickedCommand = new Command(async () =>
            await MobileNavigation.NavigateToAsync<CaseBatteryViewModel.AirPearl.CaseBatteryViewModel>()));

        public ICommand EqualizerClickedCommand => _equalizerClickedCommand ?? (_equalizerClickedCommand = new Command(async () =>
            await MobileNavigation.NavigateToAsync<EqualizerViewModel.AirPearl.EqualizerViewModel, Product>(Product)));

        /// <summary>
        /// Named as the first page binds it.
        /// </summary>
        public ICommand FunctionsClickedCommnad => _functionsClickedCommand ?? (_functionsClickedCommand = new Command(async () =>
            await MobileNavigation.NavigateToAsync<FunctionsViewModel.AirPearl.FunctionsViewModel, Product>(Product)));

        public ICommand RestoreSettingsClickedCommand => _restoreSettingsClickedCommand ?? (_restoreSettingsClickedCommand = new Command(async () =>
            await MobileNavigation.NavigateToAsync<RestoreSettings.AirPearl.RestoreSettingsViewModel, Product>(Product)));

        public ICommand FirmwareVersionUpdateClickedCommand => _firmwareVersionUpdateClickedCommand ?? (_firmwareVersionUpdateClickedCommand = new Command(() =>
            NavigateToFirmwareUpdateScreen(Product)));

        public ICommand FAQClickedCommand => _faqClickedCommand ?? (_faqClickedCommand = new Command(async () =>
            await OpenLink(SOCIAL_MEDIA.HELP, DependencyService.Get<IConstants>().FAQLink)));

        public ICommand TechSupportClickedCommand => _techSupportClickedCommand ?? (_techSupportClickedCommand = new Command(async () =>
            await OpenLink(SOCIAL_MEDIA.TECH_SUPPORT, DependencyService.Get<IConstants>().TechSupportLink)));

        public ICommand TwitterClickedCommand => _twitterClickedCommand ?? (_twitterClickedCommand = new Command(async () =>
            await OpenLink(SOCIAL_MEDIA.TWITTER, DependencyService.Get<IConstants>().TwitterLink)));

        public ICommand InstagramClickedCommand => _instagramClickedCommand ?? (_instagramClickedCommand = new Command(async () =>
            await OpenLink(SOCIAL_MEDIA.INSTAGRAM, DependencyService.Get<IConstants>().InstagramLink)));

        public ICommand FacebookClickedCommand => _facebookClickedCommand ?? (_facebookClickedCommand = new Command(async () =>
            await OpenLink(SOCIAL_MEDIA.FACEBOOK, DependencyService.Get<IConstants>().FacebookLink)));

        public ICommand YouTubeClickedCommand => _youTubeClickedCommand ?? (_youTubeClickedCommand = new Command(async () =>
            await OpenLink(SOCIAL_MEDIA.YOUTUBE, DependencyService.Get<IConstants>().YoutubeLink)));

        #endregion

        /// <summary>
        /// Logs the visit for analytics, then opens the page.
        /// </summary>
        private async Task OpenLink(SOCIAL_MEDIA socialMedia, string link)
        {
            AnalyticsLogging.SocialMediaEvent(Product?.CodeName, socialMedia);
            await OpenBrowserInAppOrApp(link);
        }

        public override void Dispose()
        {
            OnDisappearing();
            base.Dispose();
        }
    }
}
