/*
 * Boots the app and reacts to its lifecycle. The constructor pulls platform services from
 * DependencyService, sets up persisted state and the logger, and loads the XAML. OnStart then, for
 * recognised run modes only, registers services in the locator, resolves app state and analytics,
 * enables crash logging and opens the landing page. OnForegrounded and OnBackgrounded keep
 * GlobalState's foreground flag current, save state, stop discovery and, when configured,
 * disconnect products or reset navigation. Shake-to-log listens to the accelerometer and, at most
 * once per interval, asks the logger to offer sending the log.
 */
using System;
using Autofac;
using Autofac.Core;
using Autofac.Features.ResolveAnything;
using Rg.Plugins.Popup.IoC;
using Rg.Plugins.Popup.Services;
using RENNONOR.Diagnostic;
using RENNONOR.HSAnalytics;
using RENNONOR.HSAnalytics.AppCenterCrashes;
using RENNONOR.Inputs.Xinput;
using RENNONOR.Locator;
using RENNONOR.Network;
using RENNONOR.Network.Multicast;
using RENNONOR.Platform;
using RENNONOR.Products;
using RENNONOR.Products.x4;
using RENNONOR.Products.x4.Controllers;
using RENNONOR.Protocol.HSAudio.Messages;
using RENNONOR.Protocol.HSAudio.Utils;
using RENNONOR.ViewModel;
using Xamarin.Forms;
using Xamarin.Essentials;
using RENNONOR.Resources.Strings;
using Xamarin.Forms.Xaml;

namespace RENNONOR
{
    public partial class App : Application
    {
        /// <summary>
        /// Compared against the time between shakes after that gap is scaled by 1000, so a prompt
        /// needs more than three seconds since the last accepted shake.
        /// </summary>
        private const int MIN_SHAKE_INTERVAL = 3000; // milliseconds. acceleration sensor. SensorSpeed.UI

        private Services.Initializer.IInitializer _initializer;
        private HSAnalytics.IAppState _appState;
        private HSAnalytics.IAnalyticsLogging _analyticsLogging;

        private Platform.IFilesystemManager FilesystemManager {get;set;}
        private INativeLogger NativeLogger { get; set; }

        /// <summary>
        /// Time of the last shake that triggered a log prompt, in the units returned by
        /// Utilities.CurrentTime; it starts at zero, so the first shake passes once CurrentTime
        /// exceeds 3.
        /// </summary>
        private double LastShakeTime { get; set; }

        public App()
        {
            // Allow platform-specific initialization.
            FilesystemManager = DependencyService.Get<Platform.IFilesystemManager>();

            NativeLogger = DependencyService.Get<INativeLogger>();

            // The filesystem manager is initialised before PersistentState receives it and before
            // the logger is given it for file logging.
            FilesystemManager.Initialize();

            PersistentState.Initialize(FilesystemManager);

            GlobalState.Instance.PlatformInfo = DependencyService.Get<Platform.IPlatformInfo>();

            GlobalState.Instance.BuildInfo = DependencyService.Get<Platform.IBuildInfo>();

            // BuildInfo must be assigned just above, because its version and build strings are
            // copied into persisted state here.
            PersistentState.Instance.LastUsedVersionString = GlobalState.Instance.BuildInfo.VersionString;

            PersistentState.Instance.LastUsedBuildString = GlobalState.Instance.BuildInfo.BuildString;

            // Logger.Initialize must run before any Logger.Instance property is set or any message
            // is logged below.
            Logger.Initialize(NativeLogger, FilesystemManager, LoggerLevel.TRACE, Configuration.LogToFile, Configuration.LogFilename);

            Logger.Instance.LogToFile = Configuration.LogToFile;

            Logger.Instance.Filename = Configuration.LogFilename;

            // Shake-to-log is forced on in staging or development run modes; otherwise it follows
            // the persisted user setting, which is why PersistentState is initialised first.
            Logger.Instance.IsShakeToLogEnabled =
                Utilities.Utilities.IsStagingOrDevelopmentMode(GlobalState.Instance.RunMode) || PersistentState.Instance.IsShakeToLogEnabled;

            Logger.RestoreBufferLog();

            Logger.I("Native platform: '" + GlobalState.Instance.PlatformInfo.Platform.String() + "'", "/Users/dev/Projects/rennonor/rennonor/RENNONOR/App.xaml.cs", ".ctor", 76);

            InitializeComponent();

            // Runs after the flag is set so the accelerometer is started or stopped to match it.
            UpdateShakeToLog();
        }

        protected override async void OnStart()
        {
            // Handle when your app starts
            Logger.I("", "/Users/dev/Projects/rennonor/rennonor/RENNONOR/App.xaml.cs", "OnStart", 88);
            Logger.I("Run mode: '" + GlobalState.Instance.RunMode.String() + "'", "/Users/dev/Projects/rennonor/rennonor/RENNONOR/App.xaml.cs", "OnStart", 89);

            GlobalState.Instance.IsAppInForeground = true;

            // Only production, push QA and beta run modes start the service graph; any other mode
            // logs an error and leaves the app without services or navigation.
            switch (GlobalState.Instance.RunMode)
            {
                case RUN_MODE.PRODUCTION:
                case RUN_MODE.PUSH_QA:
                case RUN_MODE.BETA:
                    if (Platform.Utilities.IsPlatformMobile(GlobalState.Instance.PlatformInfo.Platform))
                    {
                        // The ??= keeps an existing initializer if OnStart runs again, while still
                        // re-running registration on it.
                        _initializer ??= new Services.Initializer.Mobile.Initializer();
                    }
                    else
                    {
                        _initializer ??= new Services.Initializer.Desktop.Initializer();
                    }
                    // Services and mappings must be registered before anything is resolved from
                    // RENNONORLocator below.
                    _initializer.RegisterServices();
                    _initializer.RegisterMappings();

                    // These resolves succeed only because RegisterServices and RegisterMappings
                    // have just populated the locator.
                    _appState = RENNONORLocator.Instance.Resolve<IAppState>();
                    _analyticsLogging = RENNONORLocator.Instance.Resolve<IAnalyticsLogging>();

                    _appState.Init();

                    // Crash logging is enabled after analytics is resolved and before the launch
                    // event is sent.
                    Logger.InitializeCrashLogging();
                    Logger.AddCrashesCallBack();

                    _analyticsLogging.AppLaunchedEvent(GlobalState.Instance.PlatformInfo);
                    _analyticsLogging.SendLog(AnalyticsLogLevel.Info, "User Opens Audio Hub.");

                    await RENNONORLocator.Instance.Resolve<Services.Navigation.INavigationService>().SetNewNavigationPageAsync<LandingViewModel>();
    
                    break;
                default:
                    Logger.E($"UNKNOWN RUN MODE: {GlobalState.Instance.RunMode}", "/Users/dev/Projects/rennonor/rennonor/RENNONOR/App.xaml.cs", "OnStart", 128);
                    break;
            }
        }

        public async void OnForegrounded()
        {
            Logger.I("App.OnForegrounded()", "/Users/dev/Projects/rennonor/rennonor/RENNONOR/App.xaml.cs", "OnForegrounded", 137);

            GlobalState.Instance.IsAppInForeground = true;

            // When background disconnect is on, every product was dropped on backgrounding, so
            // navigation restarts at the landing page.
            if (Configuration.EnableBackgroundDisconnect)
            {
                RENNONORLocator.Instance.Resolve<Services.Navigation.INavigationService>().SetNewNavigationPageAsync<LandingViewModel>();
            }

            var landingViewModel = RENNONORLocator.Instance.Resolve<LandingViewModel>();
            if (Device.RuntimePlatform == Device.Android)
            {
                // On Android the permission check is skipped once the permission is permanently
                // denied; other platforms always recheck on return.
                if(landingViewModel.AndroidSLPermissionType != Services.DevicePermissions.SLPermissionType.PermanentlyDenied)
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
            Logger.I("App.OnBackgrounded()", "/Users/dev/Projects/rennonor/rennonor/RENNONOR/App.xaml.cs", "OnBackgrounded", 178);

            GlobalState.Instance.IsAppInForeground = false;

            // State is saved on entering the background as well as in OnEnded, so settings persist
            // even if the app is never ended normally.
            PersistentState.Instance.Save();
            DependencyService.Get<IIODeviceManager>().StopDiscovery();

            if (Configuration.EnableBackgroundDisconnect)
            {
                // The cast to the concrete ProductManager is needed to reach ConnectedProducts,
                // which the code reads only through that type.
                ProductManager productManager = ((ProductManager)RENNONORLocator.Instance.Resolve<IProductManager>());

                // Each connected product's device is disconnected through its connected endpoint.
                foreach (Product product in productManager.ConnectedProducts)
                {
                    product.ConnectedEndpoint.ConnectedDevice.Disconnect();
                }
            }
        }

        protected override void OnSleep()
        {
            Logger.I("App.OnSleep()", "/Users/dev/Projects/rennonor/rennonor/RENNONOR/App.xaml.cs", "OnSleep", 204);
            base.OnSleep();

        }

        protected override void OnResume()
        {
            Logger.I("App.OnResume()", "/Users/dev/Projects/rennonor/rennonor/RENNONOR/App.xaml.cs", "OnResume", 211);
            base.OnResume();
        }

        public void OnEnded()
        {
            Logger.I("App.OnEnded()", "/Users/dev/Projects/rennonor/rennonor/RENNONOR/App.xaml.cs", "OnEnded", 217);
            PersistentState.Instance.Save();
            // The buffered log is saved here and restored in the constructor on the next launch.
            Logger.SaveBufferLog();
        }

        /// <summary>
        /// Call again after changing Logger.Instance.IsShakeToLogEnabled to apply it; sensor errors
        /// are logged, not thrown, so the caller is never interrupted.
        /// </summary>
        public void UpdateShakeToLog()
        {
            if (Logger.Instance.IsShakeToLogEnabled)
            {
                Logger.D("Enabling shake-to-log.", "/Users/dev/Projects/rennonor/rennonor/RENNONOR/App.xaml.cs", "UpdateShakeToLog", 231);
                try
                {
                    Accelerometer.Start(SensorSpeed.UI);
                    Accelerometer.ShakeDetected += Accelerometer_ShakeDetected;
                }
                catch (Exception e)
                {
                    Logger.E(String.Format("{0}", e), "/Users/dev/Projects/rennonor/rennonor/RENNONOR/App.xaml.cs", "UpdateShakeToLog", 240);
                }
            }
            else
            {
                Logger.D("Disabling shake-to-log.", "/Users/dev/Projects/rennonor/rennonor/RENNONOR/App.xaml.cs", "UpdateShakeToLog", 245);
                try
                {
                    Accelerometer.Stop();
                    Accelerometer.ShakeDetected -= Accelerometer_ShakeDetected;
                }
                catch (Exception e)
                {
                    Logger.E(String.Format("{0}", e), "/Users/dev/Projects/rennonor/rennonor/RENNONOR/App.xaml.cs", "UpdateShakeToLog", 254);
                }
            }
        }

        private async void Accelerometer_ShakeDetected(object sender, EventArgs e)
        {
            // CurrentTime's difference is multiplied by 1000 before the comparison; e.g. last
            // 100.0 and now 102.5 gives 2500, which is ignored, while 103.5 gives 3500, which
            // prompts.
            if (((Utilities.Utilities.CurrentTime(DateTime.Now) - LastShakeTime) * 1000.0) > MIN_SHAKE_INTERVAL)
            {
                // The timestamp is updated before awaiting the prompt, so shakes during the prompt
                // fall inside the interval and are ignored.
                LastShakeTime = Utilities.Utilities.CurrentTime(DateTime.Now);
                await Logger.AskSendLog();
            }
        }
    }
}
