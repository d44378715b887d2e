/*
 * Extends the shared mobile setup with this app's pairing-guide and splash-animation screens and
 * view models. Each method first runs the matching step of an owned MobileInitializer and then
 * adds its own registrations. RegisterMappings resolves IMobileNavigationService from the locator,
 * so that service must already be resolvable when it runs. RegisterServices ends with
 * Locator.Build.
 */
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.Evvezo.View;
using RENNONOR.Presentation.Mobile.Evvezo.View.PairingGuide;
using RENNONOR.Presentation.Mobile.Evvezo.ViewModel.PairingGuide;
using RENNONOR.Presentation.Mobile.Evvezo.ViewModel.SplashAnimation;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Services.Initializer;
using RENNONOR.Presentation.Mobile.Services.Initializer;
using RENNONOR.Presentation.Mobile.Services.Navigation;
using RENNONOR.Core.Services.Navigation;

namespace RENNONOR.Presentation.Mobile.Evvezo.Services.Initializer
{
    public class MobileEvvezoInitializer : IInitializer
    {
        #region Private variables

        /// <summary>
        /// Shared initializer whose registrations each public method runs before adding its own.
        /// </summary>
        MobileInitializer MobileInitializer = new MobileInitializer();

        #endregion

        #region Public Properties

        public IMobileNavigationService MobileService { get; set; }
        public ILocator Locator
        {
            // Always the singleton locator, so registrations here go to the same container that
            // RegisterMappings resolves from.
            get { return RENNONORLocator.Instance; }
        }

        #endregion

        #region Public Methods

        public void RegisterMappings()
        {
            MobileInitializer.RegisterMappings();

            //Register Mappings
            var navigation = RENNONORLocator.Instance.Resolve<IMobileNavigationService>();
            
            // Pairs each view model type with its screen type, so navigating to the view model
            // builds that screen.
            navigation.RegisterViewMapping(typeof(PairingGuideViewModel), typeof(PairingGuideScreen));
            navigation.RegisterViewMapping(typeof(SplashAnimationViewModel), typeof(SplashAnimationScreen));
        }

        public void RegisterServices()
        {
            //Initialize base services
            MobileInitializer.RegisterServices();

            //Register View Models
            Locator.Register<PairingGuideViewModel>();
            Locator.Register<SplashAnimationViewModel>();

            //Instantiate instances
            Locator.Build();
        }
        #endregion
    }
}
