using System.Diagnostics;
using System.Linq;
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
using RENNONOR.Presentation.Mobile.Services.Navigation;
using RENNONOR.Presentation.Mobile.Services.ShakeToLog;
using RENNONOR.Presentation.Mobile.Storage;
using RENNONOR.Presentation.Mobile.TB.Services.Constants;
using RENNONOR.Presentation.Mobile.TB.Services.Initializer;
using RENNONOR.Presentation.Mobile.TB.Services.Resign;
using RENNONOR.Presentation.Mobile.TB.Storage;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Utilities;
using RENNONOR.Presentation.Mobile.ViewModel.LandingViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB
{
	/// <summary>
	/// The TB app. The host registers its platform services (filesystem, native logger, build and
	/// platform info, device manager, lifecycle, ...) in DependencyService before creating it; the
	/// app registers the rest, sets up logging and state, and on start builds the locator and
	/// shows the landing screen.
	/// </summary>
	public partial class SelriMexApp : Application
	{
		private IInitializer _initializer;
		private IAppState _appState;
		private IAnalyticsLogger _analyticsLogger;

		private IFilesystemManager FilesystemManager { get; set; }
		private INativeLogger NativeLogger { get; set; }
		private ILifecycleEventPropagator LifecycleEventPropagator { get; set; }

		public SelriMexApp()
		{
			// PersistentStateManager Gets its stores from DependencyService when the locator
			// creates it, so they are registered before anything resolves it.
			RegisterDependencies();

			FilesystemManager = DependencyService.Get<IFilesystemManager>();

			NativeLogger = DependencyService.Get<INativeLogger>();

			// The filesystem must be ready before the legacy state file is read through it, and
			// that file must be read before GlobalState takes its run mode from it.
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

			// The logger keeps the previous session's log as the backup file, for crash reports.
			Logger.Initialize(NativeLogger, FilesystemManager, LoggerLevel.TRACE, Configuration.LogToFile,
				Configuration.LogFilename, Configuration.LogFileBackupname);

			Logger.Instance.IsShakeToLogEnabled = GlobalState.Instance.RunMode.IsStagingOrDevelopmentMode()
				|| (analyticsState.GetIsShakeToLogEnabled() ?? LegacyPersistentState.Instance.IsShakeToLogEnabled);

			// No RestoreBufferLog here (001 called it): with file logging on, the log file now holds
			// this session's text lines, not a saved buffer. What OnEnded saved there has become the
			// backup file, which crash reports attach.

			Logger.I($"Native platform: '{GlobalState.Instance.PlatformInfo.Platform}'");

			InitializeComponent();

			// Termination comes only through the platform's lifecycle propagator; sleep and resume
			// come through OnSleep and OnResume.
			LifecycleEventPropagator = DependencyService.Get<ILifecycleEventPropagator>();
			if (LifecycleEventPropagator != null)
			{
				LifecycleEventPropagator.WillTerminate += OnEnded;
			}
		}

		/// <summary>
		/// What the host does not register: the settings stores, the handler that picks the home
		/// screen after a product loads, and this app's constants.
		/// </summary>
		private void RegisterDependencies()
		{
			DependencyService.Register<IAnalyticsState, AnalyticsStateManager>();
			DependencyService.Register<IRateAppState, RateAppStateManager>();
			DependencyService.Register<IAirChattyState, AirChattyStateManager>();
			DependencyService.Register<IAirPearlState, AirPearlStateManager>();
			DependencyService.Register<ISynBudsState, SynBudsStateManager>();
			DependencyService.Register<IE800State, E800StateManager>();
			DependencyService.Register<IHaloState, HaloStateManager>();
			DependencyService.Register<IQuick7State, Quick7StateManager>();
			DependencyService.Register<IS700V1State, S700V1StateManager>();
			DependencyService.Register<IS700V2State, S700V2StateManager>();
			DependencyService.Register<IViperState, ViperStateManager>();

			DependencyService.Register<IViewModelResignedService, ViewModelResignedManager>();
			DependencyService.Register<IConstants, ConstantsManager>();
		}

		protected override async void OnStart()
		{
			Logger.I();
			Logger.I($"Run mode: '{GlobalState.Instance.RunMode}'");

			GlobalState.Instance.IsAppInForeground = true;

			// ??= keeps an existing initializer if OnStart runs again.
			_initializer ??= new MobileTBInitializer();
			// RegisterServices ends by building the locator; RegisterMappings resolves the
			// navigation service from it, so it comes second.
			_initializer.RegisterServices();
			_initializer.RegisterMappings();

			_appState = RENNONORLocator.Instance.Resolve<IAppState>();
			_analyticsLogger = RENNONORLocator.Instance.Resolve<IAnalyticsLogger>();

			await _appState.Init();

			Logger.InitializeCrashLogging();
			Logger.AddCrashesCallBack();

			_analyticsLogger.AppLaunchedEvent(GlobalState.Instance.PlatformInfo);
			_analyticsLogger.SendLog(AnalyticsLogLevel.Info, "User Opens Audio Hub.");

			RENNONORLocator.Instance.Resolve<IShakeToLog>().EnableShakeToLog(Logger.Instance.IsShakeToLogEnabled);

			await RENNONORLocator.Instance.Resolve<IMobileNavigationService>().SetNewNavigationPageAsync<LandingViewModel>();
		}

		protected override void OnSleep()
		{
			Logger.I("App.OnSleep()");
			base.OnSleep();
			OnBackgrounded();
		}

		protected override void OnResume()
		{
			Logger.I("App.OnResume()");
			base.OnResume();
			OnForegrounded();
		}

		public async void OnForegrounded()
		{
			Logger.I("App.OnForegrounded()");

			GlobalState.Instance.IsAppInForeground = true;

			if (Configuration.EnableBackgroundDisconnect)
			{
				// OnBackgrounded disconnected every product, so navigation restarts from the
				// landing screen.
				await RENNONORLocator.Instance.Resolve<IMobileNavigationService>().SetNewNavigationPageAsync<LandingViewModel>();
			}

			var landingViewModel = RENNONORLocator.Instance.Resolve<LandingViewModel>();
			if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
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
			Logger.I("App.OnBackgrounded()");

			GlobalState.Instance.IsAppInForeground = false;

			// The settings stores write through at once, so only discovery is left to stop.
			IProductManager productManager = RENNONORLocator.Instance.Resolve<IProductManager>();
			productManager.StopDiscovery();

			if (Configuration.EnableBackgroundDisconnect)
			{
				foreach (Product product in productManager.AllProducts.Where(product => product.IsConnected))
				{
					product.ConnectedEndpoint.ConnectedDevice.Disconnect();
				}
			}
		}

		public void OnEnded()
		{
			Logger.I("App.OnEnded()");
			// The buffered log is saved here so the next launch can restore it.
			Logger.SaveBufferLog();
		}
	}
}
