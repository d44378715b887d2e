/*
 * Registers the app's services and view models in the shared RENNONORLocator, and pairs each
 * view-model type with the page type shown for it. RegisterServices fills the locator.
 * RegisterMappings then passes the view-model-to-page pairs to the navigation service. If
 * MobileService has not been set from outside, RegisterMappings resolves that service from the
 * same locator, so RegisterServices has to run first.
 */
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Analytics.AppCenterLogs;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products.ProductManager;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Storage;
using RENNONOR.Presentation.Mobile.Services.Navigation;
using RENNONOR.Presentation.Mobile.ViewModel.CustomEqViewModel.AirPearl;
using RENNONOR.Presentation.Mobile.ViewModel.CaseBatteryViewModel.AirPearl;
using RENNONOR.Presentation.Mobile.ViewModel.EqualizerViewModel.AirPearl;
using RENNONOR.Presentation.Mobile.ViewModel.FunctionsViewModel.AirPearl;
using RENNONOR.Presentation.Mobile.ViewModel.FirmwareUpdateViewModel.AirPearl;
using RENNONOR.Presentation.Mobile.ViewModel.HomeViewModel.AirPearl;
using RENNONOR.Presentation.Mobile.ViewModel.LandingViewModel;
using RENNONOR.Core.Services.ConnectStatus;
using RENNONOR.Presentation.Mobile.Services.Device;
using RENNONOR.Presentation.Mobile.Services.Dialog;
using RENNONOR.Core.Services.Device;
using RENNONOR.Core.Services.Dialog;
using RENNONOR.Core.Services.WebBrowsing;
using RENNONOR.Presentation.Mobile.Services.WebBrowser;
using RENNONOR.Core.Services.Compress;
using RENNONOR.Presentation.Mobile.Services.Dropbox;
using RENNONOR.Presentation.Mobile.ViewModel.DiagnosticsViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.RestoreSettings.AirPearl;
using RENNONOR.Presentation.Mobile.Services.ShakeToLog;
using RENNONOR.Presentation.Mobile.ViewModel.LogLevelViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.RunModeViewModel;
using RENNONOR.Presentation.Mobile.Services.StoreReview;
using RENNONOR.Presentation.Mobile.Services.Rate;
using RENNONOR.Presentation.Mobile.View.AirPearl;
using RENNONOR.Presentation.Mobile.View.Landing;
using RENNONOR.Presentation.Mobile.View.Diagnostics;
using RENNONOR.Core.Services.Initializer;
using RENNONOR.Presentation.Mobile.View.Feedback;
using RENNONOR.Presentation.Mobile.ViewModel.FeedbackViewModel;

namespace RENNONOR.Presentation.Mobile.Services.Initializer
{
    public class MobileInitializer : IInitializer
    {
        /// <summary>
        /// Can be assigned before RegisterMappings runs. In that case this instance receives the
        /// mappings and the locator is not asked for one.
        /// </summary>
        public IMobileNavigationService MobileService { get; set; }
        /// <summary>
        /// Always the RENNONORLocator singleton, so registrations made here and lookups made
        /// through RENNONORLocator.Instance elsewhere use the same container.
        /// </summary>
        public ILocator Locator => RENNONORLocator.Instance;

        public void RegisterMappings()
        {
            if(MobileService == null)
            {
                MobileService = RENNONORLocator.Instance.Resolve<IMobileNavigationService>();
            }

            // MobileNavigationService looks up a page type for a view-model type on every
            // navigation and throws ArgumentException when none is found. Each view model that is
            // navigated to or shown as a dialog therefore needs a pair here as well as a
            // registration in RegisterServices.
            MobileService.RegisterViewMapping(typeof(LandingViewModel), typeof(LandingPage));


            MobileService.RegisterViewMapping(typeof(HomeViewModel), typeof(HomeScreen));
            MobileService.RegisterViewMapping(typeof(FirmwareUpdateViewModel), typeof(FirmwareUpdateScreen));
            MobileService.RegisterViewMapping(typeof(FunctionsViewModel), typeof(FunctionsScreen));
            MobileService.RegisterViewMapping(typeof(EqualizerViewModel), typeof(EqualizerScreen));
            MobileService.RegisterViewMapping(typeof(CaseBatteryViewModel), typeof(CaseBatteryScreen));
            MobileService.RegisterViewMapping(typeof(CustomEQViewModel), typeof(CustomEQScreen));
            MobileService.RegisterViewMapping(typeof(RestoreSettingsViewModel), typeof(RestoreSettingsScreen));
            MobileService.RegisterViewMapping(typeof(DiagnosticsViewModel), typeof(DiagnosticScreen));
            MobileService.RegisterViewMapping(typeof(LogLevelViewModel), typeof(LogLevelScreen));
            MobileService.RegisterViewMapping(typeof(RunModeViewModel), typeof(RunModeScreen));

            // Each mapped page type is created through Activator.CreateInstance, so every page on
            // the right-hand side needs a public parameterless constructor.
            MobileService.RegisterViewMapping(typeof(FeedbackViewModel), typeof(FeedbackPage));
            MobileService.RegisterViewMapping(typeof(FeedbackTypesViewModel), typeof(FeedbackTypePage));
        }

        /// <summary>
        /// Must run before RegisterMappings. Register, RegisterWithoutSingleInstance and
        /// RegisterWithLifeTimeScope decide how the locator shares instances; this method only
        /// picks one of them per type.
        /// </summary>
        public void RegisterServices()
        {
            //AIR PEARL SERVICES 
            Locator.Register<IMobileNavigationService, MobileNavigationService>();
            Locator.Register<IProductManager, ProductManager>();
            Locator.Register<IWorkflowManager, WorkflowManager>();


            //API SERVICES
            Locator.Register<IAppState, AppState>();
            Locator.Register<IAppCenterLogging, AppCenterLogging>();
            Locator.Register<IAppCenterCrashes, AppCenterCrashes>();
            Locator.Register<IAnalyticsLogger, RENNONORAnalyticsLogging>();
            Locator.Register<IShakeToLog, ShakeToLogManager>();

            //PLATFORM SERVICES
            Locator.Register<IConnectStatusService, ConnectStatus>();
            Locator.Register<IDevice, DeviceManager>();
            Locator.Register<INativeDialog, NativeDialogManager>();
            Locator.Register<IPersistentState, PersistentStateManager>();
            Locator.Register<IWebBrowser, WebBrowserManager>();
            Locator.Register<IRateService, RateManager>();
            Locator.Register<ICustomAlertDialog, CustomAlertDialogManager>();


            //WITHOUT SINGLETON INSTANCES.
            Locator.RegisterWithoutSingleInstance<ICompress, CompressManager>();
            Locator.RegisterWithoutSingleInstance<IDropbox, DropboxManager>();
            Locator.RegisterWithoutSingleInstance<IStoreReviewManager, StoreReviewManager>();


            //VIEW MODELS
            Locator.RegisterWithLifeTimeScope<LandingViewModel>();

            // MobileNavigationService resolves view models from this locator whenever it builds a
            // page and awaits Start on the instance returned. A view model missing here cannot be
            // navigated to.
            Locator.RegisterWithLifeTimeScope<HomeViewModel>();
            Locator.RegisterWithLifeTimeScope<FirmwareUpdateViewModel>();

            // These view models use plain Register, like the services above, so they get whatever
            // lifetime that method gives. Their Start still runs again on every navigation to
            // them.
            Locator.Register<FunctionsViewModel>();
            Locator.Register<EqualizerViewModel>();
            Locator.Register<CaseBatteryViewModel>();
            Locator.Register<CustomEQViewModel>();

            Locator.Register<DiagnosticsViewModel>();

            Locator.Register<RestoreSettingsViewModel>();
            Locator.Register<DiagnosticsViewModel>();
            Locator.Register<LogLevelViewModel>();
            Locator.Register<RunModeViewModel>();

            // The feedback view models go back to lifetime-scope registration, like the landing,
            // home and firmware-update ones.
            Locator.RegisterWithLifeTimeScope<FeedbackViewModel>();
            Locator.RegisterWithLifeTimeScope<FeedbackTypesViewModel>();

        }
    }
}
