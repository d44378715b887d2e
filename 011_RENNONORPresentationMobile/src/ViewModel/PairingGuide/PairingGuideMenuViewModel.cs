using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core.Products;
using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Presentation.Mobile.ViewModel.PairingGuide.Objects;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;

namespace RENNONOR.Presentation.Mobile.ViewModel.PairingGuide
{
    /// <summary>
    /// The TB pairing guide menu, pushed by ViewModelResignedManager.NavigateToPairingGuide when the
    /// landing screen found no headset. It lists the headsets the app connects to, by the name each
    /// one advertises over Bluetooth; a row opens PairingGuidePopup with that headset's guide.
    /// </summary>
    public class PairingGuideMenuViewModel : MobileBaseViewModel
    {
        /// <summary>
        /// The headsets of the TB product registry, in the order shown.
        /// </summary>
        private static readonly List<string> GuideHeadsetNames = new List<string>
        {
            BLE_BASENAME.HALOX,
            BLE_BASENAME.HALOP,
            BLE_BASENAME.S700v2X,
            BLE_BASENAME.S700v2P,
            BLE_BASENAME.QUIK7MXP,
            BLE_BASENAME.QUIK7MPP,
            BLE_BASENAME.S700v1X,
            BLE_BASENAME.S700v1P,
            BLE_BASENAME.VIPERX,
            BLE_BASENAME.VIPERP,
            BLE_BASENAME.AIR_PEARL,
            BLE_BASENAME.AIR_CHATTY
        };

        public PairingGuideMenuViewModel()
        {
            Title = Localized.PairingGuide.ToUpper();
            PresetModeList = new ObservableCollection<Option<PairingGuideData>>();
        }

        /// <summary>
        /// The rows are built on the first start only; the menu is kept for the app's lifetime.
        /// </summary>
        public override async Task Start()
        {
            if (PresetModeList.Count == 0)
            {
                var guideOptions = new List<Option<PairingGuideData>>();
                foreach (var headsetName in GuideHeadsetNames)
                {
                    guideOptions.Add(new Option<PairingGuideData>()
                    {
                        Type = CreatePairingGuideData(headsetName),
                        Name = headsetName,
                        CanBeDeleted = false
                    });
                }
                PresetModeList = new ObservableCollection<Option<PairingGuideData>>(guideOptions);
            }

            await Task.FromResult(true);
        }

        /// <summary>
        /// The guide of one headset. The learn-more link is the app's FAQ page; the Elite SuperAmp
        /// rows add the SuperAmp banners.
        /// </summary>
        public static PairingGuideData CreatePairingGuideData(string headsetName)
        {
            IConstants constants = DependencyService.Get<IConstants>();

            var pairingGuideData = new PairingGuideData()
            {
                Title1 = Localized.PairingGuide,
                Title2 = headsetName,
                SubTitle = string.Format(Localized.PairingGuideSubTitle, headsetName),
                Image = "im_pairing_guide",
                TextArea1 = Localized.PairingGuideText,
                TextAreaBulletTitle = Localized.PairingGuideBulletTitle,
                TextAreaBullet1 = Localized.PairingGuideBullet1,
                TextAreaBullet2 = Localized.PairingGuideBullet2,
                TextAreaBullet3 = Localized.PairingGuideBullet3,
                TextAreaBullet2Title = Localized.PairingGuideBullet2Title,
                TextAreaBullet4 = Localized.PairingGuideBullet4,
                TextAreaBullet5 = Localized.PairingGuideBullet5,
                Link = constants?.FAQLink,
                IsAirChatty = headsetName == BLE_BASENAME.AIR_CHATTY
            };

            if (headsetName == BLE_BASENAME.VIPERX || headsetName == BLE_BASENAME.VIPERP)
            {
                pairingGuideData.BannerTextViperWarning = Localized.PairingGuideViperWarning;
                if (headsetName == BLE_BASENAME.VIPERX)
                {
                    pairingGuideData.BannerTextViperXWarning = Localized.PairingGuideViperXWarning;
                }
                else
                {
                    pairingGuideData.BannerTextViperPWarning = Localized.PairingGuideViperPWarning;
                }
            }

            return pairingGuideData;
        }

        /// <summary>
        /// The popup's view model is made here from the row's data, as PairingGuideData is what
        /// tells one guide from another; the popup itself comes from the view mapping.
        /// </summary>
        private async Task ShowPairingGuide(Option<PairingGuideData> guideOption)
        {
            if (guideOption?.Type == null)
            {
                return;
            }

            await MobileNavigation.PushAlertDialogAsync(new PairingGuidePopupViewModel(guideOption.Type));
        }

        private string _title;
        private ObservableCollection<Option<PairingGuideData>> _guideList;
        private ICommand _backClickedCommand;
        private ICommand _presetClickedCommand;

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                OnPropertyChanged("Title");
            }
        }

        public ObservableCollection<Option<PairingGuideData>> PresetModeList
        {
            get => _guideList;
            set
            {
                _guideList = value;
                OnPropertyChanged("PresetModeList");
            }
        }

        public ICommand BackClickedCommand => _backClickedCommand ?? (_backClickedCommand = new Command(() => NavigateToPreviousScreen()));

        public ICommand PresetClickedCommand => _presetClickedCommand ?? (_presetClickedCommand = new Command<Option<PairingGuideData>>(
                                                         async args =>
                                                         {
                                                             await ShowPairingGuide(args);
                                                         }));
    }
}
