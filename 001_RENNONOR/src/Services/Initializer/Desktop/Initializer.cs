/*
 * Sets up desktop navigation and the shared dependency locator. RegisterServices adds services and
 * view models to the locator and then builds it. RegisterMappings ties each view model type to the
 * page shown for it; with no NavigationService assigned, it resolves one from the locator, so it
 * relies on RegisterServices having run first.
 */
using RENNONOR.Locator;
using RENNONOR.Services.Navigation;
using RENNONOR.ViewModel;
using RENNONOR.ViewModel.HomeViewModel.Viper.Desktop;
using RENNONOR.Platform;

namespace RENNONOR.Services.Initializer.Desktop
{
    public class Initializer : IInitializer
    {
        public INavigationService NavigationService { get; set; }

        public ILocator Locator { get => RENNONORLocator.Instance; }

        public void RegisterMappings()
        {
            // A navigation service assigned from outside is kept; otherwise the one registered in
            // RegisterServices is resolved.
            if (NavigationService == null)
                NavigationService = RENNONORLocator.Instance.Resolve<INavigationService>();
            NavigationService.RegisterViewMapping(typeof(LandingViewModel), typeof(View.Landing.Desktop.LandingPage));
            // Both the P and X home view models open the same desktop HomeScreen.
            NavigationService.RegisterViewMapping(typeof(HomeViperPDesktopViewModel), typeof(View.Viper.Desktop.HomeScreen));
            NavigationService.RegisterViewMapping(typeof(HomeViperXDesktopViewModel), typeof(View.Viper.Desktop.HomeScreen));
        }

        public void RegisterServices()
        {
            Locator.Register<INavigationService, RENNONORNavigationService>();
            Locator.Register<Products.IProductManager, Products.ProductManager>();
            Locator.Register<Products.Workflows.IWorkflowManager, Products.Workflows.WorkflowManager>();
            Locator.Register<IIODeviceManager, IIODeviceManager>();
            Locator.Register<LandingViewModel>();
            Locator.Register<HomeViperPDesktopViewModel>();
            Locator.Register<HomeViperXDesktopViewModel>();
            // Build comes after every Register call so that each registration above is included.
            Locator.Build();
        }
    }

}
