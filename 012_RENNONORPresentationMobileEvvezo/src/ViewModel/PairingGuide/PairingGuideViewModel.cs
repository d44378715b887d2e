using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.ViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.PairingGuide;
using RENNONOR.Presentation.Mobile.ViewModel.PairingGuide.Objects;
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
            Guide = PairingGuideMenuViewModel.CreatePairingGuideData(EvvezoLocalized.SynBudsAir);
            Guide.Title1 = Guide.Title1.ToUpper();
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
