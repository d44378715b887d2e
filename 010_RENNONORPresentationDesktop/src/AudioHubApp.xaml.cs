using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Core;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Diagnostic;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.ProductManager;
using RENNONOR.Core.Services.Resign;
using RENNONOR.Core.Services.Initializer;
using RENNONOR.Core.Storage;
using RENNONOR.Presentation.Desktop.Mobile.Services.Navigation;
using RENNONOR.Presentation.Desktop.Services.Initializer;
using RENNONOR.Presentation.Desktop.Services.Resign;
using RENNONOR.Presentation.Desktop.ViewModel.LandingViewModel;
using RENNONOR.Presentation.Desktop.ViewModel.Utilities;

namespace RENNONOR.Presentation.Desktop
{
    /// <summary>
    /// The desktop app. The host registers the platform services in the DependencyService before
    /// creating it; the app does the rest: filesystem, persistent state, global state, logger,
    /// locator and view mappings here, then analytics and the landing page in OnStart.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AudioHubApp : Application
    {
        /// <summary>
        /// The persistent log: each session's log is written here line by line, and the previous
        /// session's log is moved to the backup file at start for crash reports.
        /// </summary>
        private const string LOG_FILENAME = "rennonor.log";
        private const string LOG_BACKUP_FILENAME = "backup_rennonor.log";

        /// <summary>
        /// Index of the tab the home screen shows; written by the home view models, read by the
        /// host's platform utilities (tab 3 is head tracking).
        /// </summary>
        public static int CurrentTab { get; set; }

        /// <summary>
        /// The host's single-instance mutex. Held for the app's lifetime: a collected mutex would
        /// be released and a second instance could start.
        /// </summary>
        private readonly Mutex _singleInstance;

        private IInitializer _initializer;
        private IAppState _appState;
        private IAnalyticsLogger _analyticsLogging;

        private IFilesystemManager FilesystemManager { get; set; }
        private INativeLogger NativeLogger { get; set; }
        private ILifecycleEventPropagator LifecycleEventPropagator { get; set; }

        public AudioHubApp(Mutex singleInstance)
        {
            _singleInstance = singleInstance;

            FilesystemManager = DependencyService.Get<IFilesystemManager>();
            NativeLogger = DependencyService.Get<INativeLogger>();

            // The filesystem must be ready before the persistent state is read through it, and the
            // persistent state before GlobalState is first used, since GlobalState takes its run
            // mode from it.
            FilesystemManager.Initialize();
            LegacyPersistentState.Initialize(FilesystemManager);

            GlobalState.Instance.PlatformInfo = DependencyService.Get<IPlatformInfo>();
            GlobalState.Instance.BuildInfo = DependencyService.Get<IBuildInfo>();
            GlobalState.Instance.NativePlatform = GlobalState.Instance.PlatformInfo.Platform;

            Logger.Initialize(NativeLogger, FilesystemManager, LoggerLevel.TRACE, true, LOG_FILENAME, LOG_BACKUP_FILENAME);
            Logger.I($"Native platform: '{GlobalState.Instance.PlatformInfo.Platform}', version: {GlobalState.Instance.BuildInfo.VersionString} ({GlobalState.Instance.BuildInfo.BuildString})");

            InitializeComponent();

            // Desktop services that live in this assembly, fetched through the DependencyService.
            DependencyService.Register<IConstants, ConstantsManager>();
            DependencyService.Register<IViewModelResignedService, ViewModelResignedManager>();

            // Services must be registered and the locator built before anything is resolved.
            _initializer = new DesktopInitializer();
            _initializer.RegisterServices();
            RENNONORLocator.Instance.Build();
            _initializer.RegisterMappings();

            // On Windows the window's activation and deactivation (minimized, hidden in the tray,
            // another window in front) and the end of the app come through the host's lifecycle
            // propagator (005's App).
            LifecycleEventPropagator = DependencyService.Get<ILifecycleEventPropagator>();
            LifecycleEventPropagator.VisibilityChanged += OnVisibilityChanged;
            LifecycleEventPropagator.WillTerminate += OnEnded;
        }

        protected override async void OnStart()
        {
            Logger.I($"Run mode: '{GlobalState.Instance.RunMode}'");

            GlobalState.Instance.IsAppInForeground = true;

            _appState = RENNONORLocator.Instance.Resolve<IAppState>();
            _analyticsLogging = RENNONORLocator.Instance.Resolve<IAnalyticsLogger>();

            await _appState.Init();

            Logger.InitializeCrashLogging();
            Logger.AddCrashesCallBack();

            _analyticsLogging.AppLaunchedEvent(GlobalState.Instance.PlatformInfo);
            _analyticsLogging.SendLog(AnalyticsLogLevel.Info, "User Opens Audio Hub.");

            await RENNONORLocator.Instance.Resolve<ICSNavigationService>().SetNewNavigationPageAsync<LandingViewModel>();
        }

        /// <summary>
        /// The settings are stored as they change, so only the app's foreground state is left to
        /// record; discovery stops until the app is shown again.
        /// </summary>
        protected override void OnSleep()
        {
            Logger.I("AudioHubApp.OnSleep()");
            base.OnSleep();

            GlobalState.Instance.IsAppInForeground = false;
            RENNONORLocator.Instance.Resolve<IProductManager>().StopDiscovery();
        }

        protected override void OnResume()
        {
            Logger.I("AudioHubApp.OnResume()");
            base.OnResume();

            GlobalState.Instance.IsAppInForeground = true;
            RENNONORLocator.Instance.Resolve<IProductManager>().StartDiscovery();
        }

        /// <summary>
        /// Deactivated, the app sleeps; activated again after that, it resumes. The app starts in
        /// the foreground, so the activation at launch resumes nothing.
        /// </summary>
        private void OnVisibilityChanged(VISIBILITY visibility)
        {
            if (visibility == VISIBILITY.INVISIBLE)
            {
                OnSleep();
            }
            else if (!GlobalState.Instance.IsAppInForeground)
            {
                OnResume();
            }
        }

        /// <summary>
        /// The settings are stored as they change, so only the log is left to save: the next start
        /// keeps it in the backup log file, which crash reports attach.
        /// </summary>
        public void OnEnded()
        {
            Logger.I("AudioHubApp.OnEnded()");
            Logger.SaveBufferLog();
        }
    }
}
