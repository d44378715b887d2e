using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Core;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Diagnostic;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.ProductManager;
using RENNONOR.Core.Services.DevicePermissions;
using RENNONOR.Core.Services.Initializer;
using RENNONOR.Core.Services.Resign;
using RENNONOR.Core.Storage;
using RENNONOR.Core.Utilities;
using RENNONOR.Presentation.Mobile.Evvezo.Services.Constants;
using RENNONOR.Presentation.Mobile.Evvezo.Services.Initializer;
using RENNONOR.Presentation.Mobile.Evvezo.Services.Resign;
using RENNONOR.Presentation.Mobile.Evvezo.ViewModel.SplashAnimation;
using RENNONOR.Presentation.Mobile.Services.Navigation;
using RENNONOR.Presentation.Mobile.Services.ShakeToLog;
using RENNONOR.Presentation.Mobile.Storage;
using RENNONOR.Presentation.Mobile.ViewModel.LandingViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;

namespace RENNONOR.Presentation.Mobile.Evvezo
{
    /// <summary>
    /// The Evvezo app, created by the Android host (003 MainActivity) after it has registered the
    /// platform services. The constructor sets up what must exist before the app starts (its own
    /// services, the filesystem, the global state and the logger); OnStart builds the service
    /// locator and shows the splash, which moves on to the landing page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EvvezoApp : Application
    {
        private IInitializer _initializer;
        private IAppState _appState;
        private IAnalyticsLogger _analyticsLogging;

        private IFilesystemManager FilesystemManager { get; set; }
        private INativeLogger NativeLogger { get; set; }
        private ILifecycleEventPropagator LifecycleEventPropagator { get; set; }

        public EvvezoApp()
        {
            // What the host does not register: the stores PersistentStateManager fetches (the
            // shared analytics and rate-app stores, and the store of the one headset Evvezo loads),
            // the navigation after a view model resigns, and the app's links and names.
            DependencyService.Register<IAnalyticsState, AnalyticsStateManager>();
            DependencyService.Register<IRateAppState, RateAppStateManager>();
            DependencyService.Register<ISynBudsState, SynBudsStateManager>();
            DependencyService.Register<IViewModelResignedService, ViewModelResignedManager>();
            DependencyService.Register<IConstants, ConstantsManager>();

            // Allow platform-specific initialization.
            FilesystemManager = DependencyService.Get<IFilesystemManager>();

            NativeLogger = DependencyService.Get<INativeLogger>();

            // The filesystem must be ready before the legacy state file is read through it.
            FilesystemManager.Initialize();

            LegacyPersistentState.Initialize(FilesystemManager);

            GlobalState.Instance.PlatformInfo = DependencyService.Get<IPlatformInfo>();

            GlobalState.Instance.BuildInfo = DependencyService.Get<IBuildInfo>();

            // A run mode stored from the run mode screen replaces the legacy file's; an attached
            // debugger keeps the development mode GlobalState chose.
            IAnalyticsState analyticsState = DependencyService.Get<IAnalyticsState>();
            RUN_MODE? storedRunMode = analyticsState.GetRunMode();
            if (storedRunMode.HasValue && !Debugger.IsAttached)
            {
                GlobalState.Instance.RunMode = storedRunMode.Value;
            }

            // The log the previous session left is kept in the backup file, which crash reports
            // attach; this session's log starts empty.
            Logger.Initialize(NativeLogger, FilesystemManager, LoggerLevel.TRACE, Configuration.LogToFile, Configuration.LogFilename, Configuration.LogFileBackupname);

            Logger.Instance.IsShakeToLogEnabled = GlobalState.Instance.RunMode.IsStagingOrDevelopmentMode()
                || (analyticsState.GetIsShakeToLogEnabled() ?? LegacyPersistentState.Instance.IsShakeToLogEnabled);

            Logger.I($"Native platform: '{GlobalState.Instance.PlatformInfo.Platform}'");

            InitializeComponent();

            // Sleep and resume come through OnSleep and OnResume; the end of the activity only
            // through the host's lifecycle propagator.
            LifecycleEventPropagator = DependencyService.Get<ILifecycleEventPropagator>();
            LifecycleEventPropagator.WillTerminate += OnEnded;
        }

        protected override async void OnStart()
        {
            // Handle when your app starts
            Logger.I();
            Logger.I($"Run mode: '{GlobalState.Instance.RunMode}'");

            GlobalState.Instance.IsAppInForeground = true;

            // ??= keeps an existing initializer if OnStart runs again. Services must be registered
            // (and the locator built) before the mappings, which resolve the navigation service.
            _initializer ??= new MobileEvvezoInitializer();
            _initializer.RegisterServices();
            _initializer.RegisterMappings();

            // On the first launch of a version (the host tracks it before the app starts) the
            // per-version state is cleared and the legacy values are copied over again.
            RENNONORLocator.Instance.Resolve<IPersistentState>().CheckIfFirstLaunch();

            _appState = RENNONORLocator.Instance.Resolve<IAppState>();
            _analyticsLogging = RENNONORLocator.Instance.Resolve<IAnalyticsLogger>();

            await _appState.Init();

            Logger.InitializeCrashLogging();
            Logger.AddCrashesCallBack();

            _analyticsLogging.AppLaunchedEvent(GlobalState.Instance.PlatformInfo);
            _analyticsLogging.SendLog(AnalyticsLogLevel.Info, "User Opens Evvezo.");

            RENNONORLocator.Instance.Resolve<IShakeToLog>().EnableShakeToLog(Logger.Instance.IsShakeToLogEnabled);

            // The splash comes first; it moves on to the landing page when its animation has run.
            await RENNONORLocator.Instance.Resolve<IMobileNavigationService>().SetNewNavigationPageAsync<SplashAnimationViewModel>();
        }

        public async void OnForegrounded()
        {
            Logger.I();

            GlobalState.Instance.IsAppInForeground = true;

            if (Configuration.EnableBackgroundDisconnect)
            {
                // OnBackgrounded disconnected every product, so navigation restarts from the
                // landing screen.
                await RENNONORLocator.Instance.Resolve<IMobileNavigationService>().SetNewNavigationPageAsync<LandingViewModel>();
            }

            // The user may have changed a permission while the app was in the background.
            var landingViewModel = RENNONORLocator.Instance.Resolve<LandingViewModel>();
            if (Device.RuntimePlatform == Device.Android)
            {
                // On Android, a permanently denied permission is not asked again unless the
                // platform now reports it granted (in the app's settings). Other platforms always recheck.
                if (landingViewModel.AndroidSLPermissionType != SL_PERMISSION_TYPE.PermanentlyDenied
                    || DependencyService.Get<IPermissionsManagerService>().ArePermissionsAccepted())
                {
                    await landingViewModel.CheckPermissions(true);
                }
            }
            else
            {
                await landingViewModel.CheckPermissions(true);
            }
        }

        public void OnBackgrounded()
        {
            Logger.I();

            GlobalState.Instance.IsAppInForeground = false;

            IProductManager productManager = RENNONORLocator.Instance.Resolve<IProductManager>();
            productManager.StopDiscovery();

            if (Configuration.EnableBackgroundDisconnect)
            {
                foreach (Product product in productManager.AvailableProducts)
                {
                    if (product.IsConnected)
                    {
                        product.ConnectedEndpoint.ConnectedDevice.Disconnect();
                    }
                }
            }
        }

        protected override void OnSleep()
        {
            Logger.I();
            base.OnSleep();
            OnBackgrounded();
        }

        protected override void OnResume()
        {
            Logger.I();
            base.OnResume();
            OnForegrounded();
        }

        public void OnEnded()
        {
            Logger.I();
            // The buffered log is saved here; the next launch keeps it in the backup log file.
            Logger.SaveBufferLog();
        }
    }
}
