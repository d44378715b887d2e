using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Presentation.Mobile.ViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.LandingViewModel;

namespace RENNONOR.Presentation.Mobile.Evvezo.ViewModel.SplashAnimation
{
    /// <summary>
    /// The first screen of the Evvezo app. Its screen plays the animation and then calls
    /// AnimationFinished, which makes the landing page the new navigation root, so the user cannot
    /// go back to the splash.
    /// </summary>
    public class SplashAnimationViewModel : MobileBaseViewModel
    {
        public async Task AnimationFinished()
        {
            Logger.I();
            await MobileNavigation.SetNewNavigationPageAsync<LandingViewModel>();
        }
    }
}
