using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Presentation.Mobile.ViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.PairingGuide.Objects;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;
using EvvezoLocalized = RENNONOR.Presentation.Mobile.Evvezo.Evvezo_Localization.Localized;

namespace RENNONOR.Presentation.Mobile.Evvezo.ViewModel.PairingGuide
{
    /// <summary>
    /// The Evvezo pairing guide, pushed by ViewModelResignedManager.NavigateToPairingGuide when the
    /// landing screen found no earbuds. Evvezo connects to one headset, so the guide is that
    /// headset's (no menu): the pairing steps, a link to the FAQ, and back to the search or to the
    /// previous screen.
    /// </summary>
    public class PairingGuideViewModel : MobileBaseViewModel
    {
        private ICommand _backClickedCommand;
        private ICommand _learnMoreCommand;
        private ICommand _getConnectedCommand;

        public PairingGuideViewModel()
        {
            Guide = new PairingGuideData
            {
                Title1 = Localized.PairingGuide.ToUpper(),
                Title2 = EvvezoLocalized.SynBudsAir,
                SubTitle = string.Format(Localized.PairingGuideSubTitle, EvvezoLocalized.SynBudsAir),
                Image = "im_pairing_guide",
                TextArea1 = Localized.PairingGuideText,
                TextAreaBulletTitle = Localized.PairingGuideBulletTitle,
                TextAreaBullet1 = Localized.PairingGuideBullet1,
                TextAreaBullet2 = Localized.PairingGuideBullet2,
                TextAreaBullet3 = Localized.PairingGuideBullet3,
                TextAreaBullet2Title = Localized.PairingGuideBullet2Title,
                TextAreaBullet4 = Localized.PairingGuideBullet4,
                TextAreaBullet5 = Localized.PairingGuideBullet5,
                Link = DependencyService.Get<IConstants>()?.FAQLink
            };
        }

        public PairingGuideData Guide { get; }

        public ICommand BackClickedCommand => _backClickedCommand ?? (_backClickedCommand = new Command(NavigateToPreviousScreen));

        public ICommand LearnMoreCommand => _learnMoreCommand ?? (_learnMoreCommand = new Command(async () => await OpenBrowserInAppOrApp(Guide.Link)));

        /// <summary>
        /// The landing page searches again.
        /// </summary>
        public ICommand GetConnectedCommand => _getConnectedCommand ?? (_getConnectedCommand = new Command(async () =>
            await MobileNavigation.SetNewNavigationPageAsync<Mobile.ViewModel.LandingViewModel.LandingViewModel>()));
    }
}
