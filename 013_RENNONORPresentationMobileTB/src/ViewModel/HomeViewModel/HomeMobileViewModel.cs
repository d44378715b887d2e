using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Utilities;
using RENNONOR.Core.ViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.HomeViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel
{
    /// <summary>
    /// What every TB home screen shares: the battery in the title bar, the firmware update button
    /// of the about page, and the about page's links (FAQ, help, tech support, social media). Each
    /// link is logged for analytics before it opens.
    /// </summary>
    public abstract class HomeMobileViewModel : BaseHomeViewModel
    {
        private MobileSocialMediaManager _socialMediaManager;

        private double _power;
        private string _powerPercentText = string.Empty;
        private bool _isFirmwareUpdate;

        private ICommand _firmwareUpdateClickedCommand;
        private ICommand _faqClickedCommand;
        private ICommand _helpClickedCommand;
        private ICommand _techSupportClickedCommand;
        private ICommand _twitterClickedCommand;
        private ICommand _instagramClickedCommand;
        private ICommand _facebookClickedCommand;
        private ICommand _youTubeClickedCommand;

        protected HomeMobileViewModel()
        {
        }

        public override async Task Start(Product product)
        {
            await base.Start(product);
            IsFirmwareUpdate = CheckFirmwareUpdate();
        }

        /// <summary>
        /// Called by the screen each time it shows; the product may have changed while it was
        /// hidden.
        /// </summary>
        public virtual void OnAppearing()
        {
            IsFirmwareUpdate = CheckFirmwareUpdate();
        }

        /// <summary>
        /// The firmware prompt, once per view model when the screen first builds its pages (as 001's
        /// home screens did): a newer firmware than the headset's (FWCheckUpdates) is offered with a
        /// link to where it is updated; a mandatory one cannot be dismissed.
        /// </summary>
        public void FWCheckUpdatesPrompt()
        {
            try
            {
                FWCheckUpdates(Product);
            }
            catch (FirmwareUpdateException e)
            {
                Logger.I(e.Message);
                ShowUpdateFWMessage(e.Title, e.Body, Mobile.Localization.Localized.LearnMore,
                    e.IsHighPriority ? null : Mobile.Localization.Localized.Dismiss,
                    async ok => await Xamarin.Essentials.Launcher.OpenAsync(e.Link), null);
            }
        }

        /// <summary>
        /// Called by the screen when it hides.
        /// </summary>
        public virtual void OnDisappearing()
        {
        }

        /// <summary>
        /// Shows a battery charge (0 to 1) in the title bar, as a bar and as whole percent.
        /// </summary>
        protected void ShowBatteryLevel(float percentFull)
        {
            Power = percentFull;
            PowerPercentText = $"{Core.Utilities.Utilities.PercentAsInteger(percentFull)}%";
        }

        /// <summary>
        /// The headset's firmware is updated with the desktop app: the button opens its page.
        /// </summary>
        protected virtual async Task FirmwareUpdateCommand()
        {
            await OpenBrowserInAppOrApp(Utilities.Constants.FIRMWARE_UPDATE_LINK);
        }

        private MobileSocialMediaManager SocialMediaManager => _socialMediaManager ?? (_socialMediaManager = new MobileSocialMediaManager());

        /// <summary>
        /// Logs which link was opened from which product, then opens it.
        /// </summary>
        private async Task OpenLink(SOCIAL_MEDIA socialMedia, Func<MobileSocialMediaManager, Task> open)
        {
            AnalyticsLogging.SocialMediaEvent(Product?.CodeName, socialMedia);
            await open(SocialMediaManager);
        }

        #region Properties

        /// <summary>
        /// The battery charge, from 0 (empty) to 1 (full).
        /// </summary>
        public double Power
        {
            get => _power;
            set
            {
                _power = value;
                OnPropertyChanged(nameof(Power));
            }
        }

        public string PowerPercentText
        {
            get => _powerPercentText;
            set
            {
                _powerPercentText = value;
                OnPropertyChanged(nameof(PowerPercentText));
            }
        }

        /// <summary>
        /// True when newer firmware is available (always in staging and development modes).
        /// </summary>
        public bool IsFirmwareUpdate
        {
            get => _isFirmwareUpdate;
            set
            {
                if (_isFirmwareUpdate == value) return;
                _isFirmwareUpdate = value;
                OnPropertyChanged(nameof(IsFirmwareUpdate));
            }
        }

        #endregion

        #region Commands

        public ICommand FirmwareUpdateClickedCommand => _firmwareUpdateClickedCommand ?? (_firmwareUpdateClickedCommand = new Command(async () =>
            await FirmwareUpdateCommand()));

        public ICommand FAQClickedCommand => _faqClickedCommand ?? (_faqClickedCommand = new Command(async () =>
            await OpenLink(SOCIAL_MEDIA.HELP, manager => manager.FAQClicked())));

        /// <summary>
        /// The help row leads to tech support.
        /// </summary>
        public ICommand HelpClickedCommand => _helpClickedCommand ?? (_helpClickedCommand = new Command(async () =>
            await OpenLink(SOCIAL_MEDIA.TECH_SUPPORT, manager => manager.SelriMexTechSupportClicked())));

        public ICommand TechSupportClickedCommand => _techSupportClickedCommand ?? (_techSupportClickedCommand = new Command(async () =>
            await OpenLink(SOCIAL_MEDIA.TECH_SUPPORT, manager => manager.SelriMexTechSupportClicked())));

        public ICommand TwitterClickedCommand => _twitterClickedCommand ?? (_twitterClickedCommand = new Command(async () =>
            await OpenLink(SOCIAL_MEDIA.TWITTER, manager => manager.TwitterClicked())));

        public ICommand InstagramClickedCommand => _instagramClickedCommand ?? (_instagramClickedCommand = new Command(async () =>
            await OpenLink(SOCIAL_MEDIA.INSTAGRAM, manager => manager.InstagramClicked())));

        public ICommand FacebookClickedCommand => _facebookClickedCommand ?? (_facebookClickedCommand = new Command(async () =>
            await OpenLink(SOCIAL_MEDIA.FACEBOOK, manager => manager.FacebookClicked())));

        public ICommand YouTubeClickedCommand => _youTubeClickedCommand ?? (_youTubeClickedCommand = new Command(async () =>
            await OpenLink(SOCIAL_MEDIA.YOUTUBE, manager => manager.YouTubeClicked())));

        #endregion

        public override void Dispose()
        {
            OnDisappearing();
            base.Dispose();
        }
    }
}
