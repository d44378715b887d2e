/*
 * Backs a pairing-guide popup. The constructor copies a PairingGuideData into bindable properties,
 * and each setter raises a change notice. Four commands, created on first read, drive the buttons.
 * Close, get-connected and learn-more all dismiss the popup through CloseModal, which only queues
 * the pop on the main thread, so whatever follows it starts before the popup is gone.
 * Get-connected also resets the shared connect-status service to None and makes the landing page
 * the new navigation root, while learn-more and contact-us open a link in a browser.
 */
using Rg.Plugins.Popup.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using RENNONOR.Core.Services.ConnectStatus;
using Xamarin.Essentials;

using Xamarin.Forms;
using static Xamarin.Forms.Device;
using RENNONOR.Core.Locator;
using RENNONOR.Core;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;
using RENNONOR.Presentation.Mobile.ViewModel.PairingGuide.Objects;

namespace RENNONOR.Presentation.Mobile.ViewModel.PairingGuide
{
    public class PairingGuidePopupViewModel : MobileBaseViewModel
    {
        /// <summary>
        /// Taken from the service locator, so the status written in GetConnectedAction is visible
        /// to other code that resolves the same service.
        /// </summary>
        private IConnectStatusService _connectStatusService;

        /// <summary>
        /// Taken from PairingGuideData.Link in the constructor and read only by LearnMoreAction.
        /// </summary>
        protected string LearnMoreLink;

        /// <summary>
        /// pairingGuideData must not be null, because the first copy below would throw a
        /// NullReferenceException. Assigning through the properties raises a change notice for each
        /// value.
        /// </summary>
        public PairingGuidePopupViewModel(PairingGuideData pairingGuideData)
        {
            if(_connectStatusService == null)
            {
                _connectStatusService = RENNONOR.Core.Locator.RENNONORLocator.Instance.Resolve<IConnectStatusService>();
            }

            Title1 = pairingGuideData.Title1;
            Title2 = pairingGuideData.Title2;
            SubTitle = pairingGuideData.SubTitle;
            LearnMoreLink = pairingGuideData.Link;
            GuideText1 = pairingGuideData.TextArea1;
            GuideText2 = pairingGuideData.TextArea2;
            GuideBulletTitleText = pairingGuideData.TextAreaBulletTitle;
            GuideBulletTitle2Text = pairingGuideData.TextAreaBullet2Title;
            GuideBullet1Text = pairingGuideData.TextAreaBullet1;
            GuideBullet2Text = pairingGuideData.TextAreaBullet2;
            GuideBullet3Text = pairingGuideData.TextAreaBullet3;
            GuideBullet4Text = pairingGuideData.TextAreaBullet4;
            GuideBullet5Text = pairingGuideData.TextAreaBullet5;
            GuideBullet6Text = pairingGuideData.TextAreaBullet6;
            GuideImage = pairingGuideData.Image;      
            BannerTextViperWarning = pairingGuideData.BannerTextViperWarning;
            BannerTextViperXWarning = pairingGuideData.BannerTextViperXWarning;
            BannerTextViperPWarning = pairingGuideData.BannerTextViperPWarning;
            IsAirChatty = pairingGuideData.IsAirChatty;
        }

        /// <summary>
        /// Finishes at once, because all state is set in the constructor.
        /// </summary>
        public override async Task Start()
        {
            await Task.FromResult(true);
        }

        private async Task GetConnectedAction()
        {
            // Resolves the service here if the field is still unset, so the status can be reset.
            if (_connectStatusService == null)
            {
                _connectStatusService = RENNONORLocator.Instance.Resolve<IConnectStatusService>();
            }

            // Sets the shared status to None before the popup closes and the navigation root is
            // replaced.
            _connectStatusService.ConnectedStatus = IConnectStatusService.AppConnectStatus.None;
            // CloseModal returns before the pop happens, so the navigation below does not wait for
            // the popup to close.
            CloseModal();
            await MobileNavigation.SetNewNavigationPageAsync<ViewModel.LandingViewModel.LandingViewModel>();
        }

        private async Task LearnMoreAction()
        {
            // With no link, the method returns without closing the popup, so a tap has no visible
            // effect.
            if (string.IsNullOrEmpty(LearnMoreLink))
            {
                return;
            }

            CloseModal();
            // Closes the popup first and then opens the link. The close is only queued, so both
            // can overlap.
            await OpenBrowserInAppOrApp(LearnMoreLink);
        }

        /// <summary>
        /// Opens the contact link taken from IConstants through DependencyService. Unlike
        /// LearnMoreAction, it leaves the popup open.
        /// </summary>
        private async Task ContactUsCommand(FEEDBACK_MODE feedbackMode)
        {
            IConstants constants = DependencyService.Get<IConstants>();
            await OpenBrowserInAppOrApp(constants.ContactUsLink);
        }

        private void CloseModal()
        {
            // The pop is posted to the main thread and not awaited, so callers cannot tell when it
            // finishes, and an exception from it does not reach them.
            BeginInvokeOnMainThread(async () =>
            {
                await MobileNavigation.PopAlertDialogAsync();
            });
        }

        /// <summary>
        /// Like every property that follows it except ButtonLayerVerticalOptions and the commands,
        /// the setter stores the value and raises PropertyChanged, even when the value is the same.
        /// </summary>
        public string Title1
        {
            get { return _title1; }
            set
            {
                _title1 = value;
                OnPropertyChanged("Title1");
            }
        }
        private string _title1;

        public string Title2
        {
            get { return _title2; }
            set
            {
                _title2 = value;
                OnPropertyChanged("Title2");
            }
        }
        private string _title2;

        public string BannerTextViperWarning
        {
            get { return _bannerTextViperWarning; }
            set
            {
                _bannerTextViperWarning = value;
                OnPropertyChanged("BannerTextViperWarning");
            }
        }
        private string _bannerTextViperWarning;

        public string BannerTextViperXWarning
        {
            get { return _bannerTextViperXWarning; }
            set
            {
                _bannerTextViperXWarning = value;
                OnPropertyChanged("BannerTextViperXWarning");
            }
        }
        private string _bannerTextViperXWarning;

        public string BannerTextViperPWarning
        {
            get { return _bannerTextViperPWarning; }
            set
            {
                _bannerTextViperPWarning = value;
                OnPropertyChanged("BannerTextViperPWarning");
            }
        }
        private string _bannerTextViperPWarning;

        public string SubTitle
        {
            get { return _subTitle; }
            set
            {
                _subTitle = value;
                OnPropertyChanged("SubTitle");
            }
        }
        private string _subTitle;

        public string GuideImage
        {
            get { return _guideImage; }
            set
            {
                _guideImage = value;
                OnPropertyChanged("GuideImage");
            }
        }
        private string _guideImage;

        public string GuideText1
        {
            get { return _guideText1; }
            set
            {
                _guideText1 = value;
                OnPropertyChanged("GuideText1");
            }
        }
        private string _guideText1;

        public string GuideText2
        {
            get { return _guideText2; }
            set
            {
                _guideText2 = value;
                OnPropertyChanged("GuideText2");
            }
        }
        private string _guideText2;

        public string GuideBulletTitleText
        {
            get { return _guideBulletTitleText; }
            set
            {
                _guideBulletTitleText = value;
                OnPropertyChanged("GuideBulletTitleText");
            }
        }
        private string _guideBulletTitleText;

        public string GuideBulletTitle2Text
        {
            get { return _guideBulletTitle2Text; }
            set
            {
                _guideBulletTitle2Text = value;
                OnPropertyChanged("GuideBulletTitle2Text");
            }
        }
        private string _guideBulletTitle2Text;

        public string GuideBullet1Text
        {
            get { return _guideBullet1Text; }
            set
            {
                _guideBullet1Text = value;
                OnPropertyChanged("GuideBullet1Text");
            }
        }
        private string _guideBullet1Text;

        public string GuideBullet2Text
        {
            get { return _guideBullet2Text; }
            set
            {
                _guideBullet2Text = value;
                OnPropertyChanged("GuideBullet2Text");
            }
        }
        private string _guideBullet2Text;

        public string GuideBullet3Text
        {
            get { return _guideBullet3Text; }
            set
            {
                _guideBullet3Text = value;
                OnPropertyChanged("GuideBullet3Text");
            }
        }
        private string _guideBullet3Text;

        public string GuideBullet4Text
        {
            get { return _guideBullet4Text; }
            set
            {
                _guideBullet4Text = value;
                OnPropertyChanged("GuideBullet4Text");
            }
        }
        private string _guideBullet4Text;

        public string GuideBullet5Text
        {
            get { return _guideBullet5Text; }
            set
            {
                _guideBullet5Text = value;
                OnPropertyChanged("GuideBullet5Text");
            }
        }
        private string _guideBullet5Text;

        public string GuideBullet6Text
        {
            get { return _guideBullet6Text; }
            set
            {
                _guideBullet6Text = value;
                OnPropertyChanged("GuideBullet6Text");
            }
        }
        private string _guideBullet6Text;

        /// <summary>
        /// Returns the name of a layout option as a string. For example, a DeviceInfo.Name
        /// containing "iPhone SE (1st generation)" gives "Start", and any other name gives
        /// "EndAndExpand". The property has no setter and raises no change notice, so a binding
        /// reads it once.
        /// </summary>
        public string ButtonLayerVerticalOptions
        {
            get
            {
                if (DeviceInfo.Name.Contains("iPhone SE (1st generation)"))
                    return "Start";
                else
                    return "EndAndExpand";
            }
        }

        public bool IsAirChatty
        {
            get { return _isAirChatty; }
            set
            {
                _isAirChatty = value;
                OnPropertyChanged("IsAirChatty");
            }
        }
        /// <summary>
        /// Starts as false, but the constructor always replaces it with the value from the data
        /// object.
        /// </summary>
        private bool _isAirChatty = false;

        /// <summary>
        /// Made on the first read and then cached, so every binding gets the same Command instance.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand =
                                                  new Command(() =>
                                                  {
                                                      CloseModal();
                                                  }));
        private ICommand _closeCommand;

        /// <summary>
        /// The async lambda becomes an async void delegate, so an exception from GetConnectedAction
        /// is not passed back to the code that runs the command.
        /// </summary>
        public ICommand GetConnectedCommand => _getConnectedCommand ?? (_getConnectedCommand =
                                                      new Command(async () =>
                                                      {
                                                          await GetConnectedAction();
                                                      }));
        private ICommand _getConnectedCommand;

        /// <summary>
        /// Does nothing when LearnMoreLink is empty. Otherwise it closes the popup and opens the
        /// link.
        /// </summary>
        public ICommand LearnMoreCommand => _learnMoreCommand ?? (_learnMoreCommand =
                                                      new Command(async () =>
                                                      {
                                                          await LearnMoreAction();
                                                      }));
        private ICommand _learnMoreCommand;

        /// <summary>
        /// Always passes FEEDBACK_SUPPORT. The popup stays open while the contact link opens.
        /// </summary>
        public ICommand ContactUsClickedCommand => _contactUsClickedCommand ?? (_contactUsClickedCommand =
                                                  new Command(async () =>
                                                  {
                                                      await ContactUsCommand(FEEDBACK_MODE.FEEDBACK_SUPPORT);
                                                  }));
        private ICommand _contactUsClickedCommand;
    }
}
