using RENNONOR.Core.Analytics;
using RENNONOR.Core.Analytics.AppCenterLogs;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products.ProductManager;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Services.ConnectStatus;
using RENNONOR.Core.Services.Device;
using RENNONOR.Core.Services.InstallExternal;
using RENNONOR.Core.Services.Initializer;
using RENNONOR.Core.Services.WebBrowsing;
using RENNONOR.Core.Storage;
using RENNONOR.Presentation.Desktop.Mobile.Services.Navigation;
using RENNONOR.Presentation.Desktop.Services.CSDevice;
using RENNONOR.Presentation.Desktop.Services.Dialog;
using RENNONOR.Presentation.Desktop.Services.InstallInternal;
using RENNONOR.Presentation.Desktop.Services.WebBrowser;
using RENNONOR.Presentation.Desktop.View.FirmwareUpdate;
using RENNONOR.Presentation.Desktop.View.Landing;
using RENNONOR.Presentation.Desktop.View.SoftwareUpdate;
using RENNONOR.Presentation.Desktop.ViewModel.FirmwareUpdateViewModel.Halo.HaloP;
using RENNONOR.Presentation.Desktop.ViewModel.FirmwareUpdateViewModel.Halo.HaloX;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Atlas;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Halo.HaloP;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Halo.HaloX;
using RENNONOR.Presentation.Desktop.ViewModel.LandingViewModel;
using RENNONOR.Presentation.Desktop.ViewModel.SoftwareUpdateViewModel;

namespace RENNONOR.Presentation.Desktop.Services.Initializer
{
    /// <summary>
    /// Registers the desktop services and view models in the locator and maps the view models to
    /// their pages. RegisterMappings resolves ICSNavigationService, so RegisterServices and the
    /// locator's Build have to run first.
    /// </summary>
    public class DesktopInitializer : IInitializer
    {
        public ICSNavigationService CSNavigationService { get; set; }
        public ILocator Locator => RENNONORLocator.Instance;

        public void RegisterMappings()
        {
            // A service assigned earlier is kept; otherwise the registered one is resolved.
            if (CSNavigationService == null)
            {
                CSNavigationService = RENNONORLocator.Instance.Resolve<ICSNavigationService>();
            }

            // Every view model shown through navigation needs an entry here, or
            // GetViewTypeForViewModel throws.
            CSNavigationService.RegisterViewMapping(typeof(LandingViewModel), typeof(LandingPage));
            // Halo X and Halo P share one home screen.
            CSNavigationService.RegisterViewMapping(typeof(HomeHaloXViewModel), typeof(View.Halo.HomeScreen));
            CSNavigationService.RegisterViewMapping(typeof(HomeHaloPViewModel), typeof(View.Halo.HomeScreen));
            // So do their firmware updates.
            CSNavigationService.RegisterViewMapping(typeof(FirmwareUpdateHaloXViewModel), typeof(FirmwareUpdateScreen));
            CSNavigationService.RegisterViewMapping(typeof(FirmwareUpdateHaloPViewModel), typeof(FirmwareUpdateScreen));
            CSNavigationService.RegisterViewMapping(typeof(SoftwareUpdateViewModel), typeof(SoftwareUpdateScreen));
            // Dagger and Longbow share the Atlas home screen.
            CSNavigationService.RegisterViewMapping(typeof(HomeAtlasViewModel), typeof(View.Atlas.HomeScreen));
        }

        public void RegisterServices()
        {
            //NAVIGATION AND PRODUCT SERVICES
            Locator.Register<ICSNavigationService, CSNavigationService>();
            Locator.Register<IProductManager, ProductManager>();
            Locator.Register<IWorkflowManager, WorkflowManager>();

            //API SERVICES
            Locator.Register<IAppState, AppState>();
            Locator.Register<IAppCenterLogging, AppCenterLogging>();
            Locator.Register<IAppCenterCrashes, AppCenterCrashes>();
            Locator.Register<IAnalyticsLogger, RENNONORAnalyticsLogging>();

            //PLATFORM SERVICES
            Locator.Register<IConnectStatusService, ConnectStatus>();
            Locator.Register<IPersistentState, PersistentStateManager>();
            Locator.Register<IWebBrowser, WebBrowserManager>();
            Locator.Register<ICustomPairingGuideDialog, CustomPairingGuideDialogManager>();
            // A new dialog state for each view model that resolves one (alert and software alert coexist).
            Locator.RegisterWithoutSingleInstance<ICustomAlertDialog, CustomAlertDialogManager>();
            Locator.RegisterWithoutSingleInstance<ICustomRecoveryModeDialog, CustomRecoveryModeDialogManager>();
            Locator.RegisterWithoutSingleInstance<IAlertCustomDialog, AlertCustomDialogManager>();
            Locator.Register<IDevice, DeviceManager>();
            Locator.Register<IInstallerExternal, InstallExternalManager>();

            //VIEW MODELS
            // A new landing view model for each landing page shown: its Init* actions keep the
            // dialogs of the first page they are given.
            Locator.RegisterWithoutSingleInstance<LandingViewModel>();
            // One instance for the app's lifetime.
            Locator.RegisterWithLifeTimeScope<HomeHaloXViewModel>();
            Locator.RegisterWithLifeTimeScope<HomeHaloPViewModel>();
            // A fresh screen state for each update.
            Locator.RegisterWithoutSingleInstance<FirmwareUpdateHaloXViewModel>();
            Locator.RegisterWithoutSingleInstance<FirmwareUpdateHaloPViewModel>();
            Locator.RegisterWithoutSingleInstance<SoftwareUpdateViewModel>();
            Locator.RegisterWithLifeTimeScope<HomeAtlasViewModel>();
        }
    }
}
