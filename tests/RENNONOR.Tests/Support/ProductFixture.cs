// Shared set-up for tests that load a real product over simulated headsets, as the desktop host and app do:
// the Forms platform stand-in, the host's IODeviceManager, what Product's constructor resolves from the
// locator (built once per process), and a Load that attaches the named headsets, lets Core's ProductManager
// find the product and loads it. Every test class that touches DependencyService or the locator (products,
// and the mobile app's diagnostics once MOBILE_READY is defined) joins [Collection(ProductCollection.Name)]:
// one place sets them up and builds the locator, and the tests run one at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.ProductManager;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.EventArgs;
using RENNONOR.Core.Storage;
using RENNONOR.Core.ViewModel;
using RENNONOR.Host.Platform;
using RENNONOR.Host.Platform.Devices;
using Xamarin.Forms;
using Xunit;

namespace RENNONOR.Tests.Support
{
    [CollectionDefinition(Name)]
    public class ProductCollection : ICollectionFixture<ProductFixture>
    {
        public const string Name = "Products";
    }

    public sealed class ProductFixture
    {
        public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(20);

        static readonly Lazy<IODeviceManager> _devices = new Lazy<IODeviceManager>(() =>
        {
            var dir = Path.Combine(Path.GetTempPath(), "rennonor-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("RENNONOR_HOST_DIR", dir);
            Environment.SetEnvironmentVariable("XAMARIN_ESSENTIALS_PREFERENCES", Path.Combine(dir, "preferences.json"));
            // No firmware server: the latest-version and release-notes lookups fail at once (they are optional).
            // A free port, so a test can serve the backend there (FirmwareServer).
            Environment.SetEnvironmentVariable("RENNONOR_API_ENDPOINT", Environment.GetEnvironmentVariable("RENNONOR_API_ENDPOINT") ?? $"http://127.0.0.1:{FreePort()}/");
            FormsHost.Init(Device.WPF);
            // RENNONOR_TEST_LOG=file: Forms' and the Core's log (debug level) go there.
            if (Environment.GetEnvironmentVariable("RENNONOR_TEST_LOG") is string log)
            {
                FormsHost.Log = TextWriter.Synchronized(new StreamWriter(log, true) { AutoFlush = true });
                Logger.Initialize(new NativeLogger(), new FilesystemManager(), Core.Diagnostic.LoggerLevel.DEBUG);
            }
#if MOBILE_READY
            // The TB app's host services and settings stores too (DiagnosticsTests); the desktop's win below.
            EssentialsHost.SetApp(HostedApp.TB.PackageName, "1.0.0", "1");
            HostServices.Register(HostedApp.TB);
            DependencyService.Register<IRateAppState, Presentation.Mobile.Storage.RateAppStateManager>();
#endif
            // The desktop host's platform services (Atlas reads its Windows audio through them), its IODeviceManager.
            HostServices.Register(HostedApp.Desktop);
            DependencyService.RegisterSingleton<IProductRegistry>(Registry);
            // PersistentStateManager reads its stores once: analytics (005's WPF one is not built, 011's keeps
            // the same values in the Essentials preferences) and the TB app's Viper custom EQs and colours.
            DependencyService.Register<IAnalyticsState, Presentation.Mobile.Storage.AnalyticsStateManager>();
            DependencyService.Register<IViperState, Presentation.Mobile.TB.Storage.ViperStateManager>();
            DependencyService.Register<IRateAppState, Presentation.Mobile.Storage.RateAppStateManager>();
            DependencyService.Get<IFilesystemManager>().Initialize();
            GlobalState.Instance.PlatformInfo = DependencyService.Get<IPlatformInfo>();
            GlobalState.Instance.BuildInfo = DependencyService.Get<IBuildInfo>();
            GlobalState.Instance.IsAppInForeground = true;
#if MOBILE_READY
            // What the TB app does before its screens: files, legacy state, GlobalState, logger, initializer.
            var filesystem = DependencyService.Get<IFilesystemManager>();
            filesystem.Initialize();
            LegacyPersistentState.Initialize(filesystem);
            GlobalState.Instance.PlatformInfo = DependencyService.Get<IPlatformInfo>();
            GlobalState.Instance.BuildInfo = DependencyService.Get<IBuildInfo>();
            GlobalState.Instance.RunMode = RUN_MODE.PRODUCTION;
            Logger.Initialize(DependencyService.Get<INativeLogger>(), filesystem, Core.Diagnostic.LoggerLevel.INFO);
            var mobile = new Presentation.Mobile.Services.Initializer.MobileInitializer();
            mobile.RegisterServices();
#endif
            RENNONORLocator.Instance.Register<IWorkflowManager, WorkflowManager>();
            RENNONORLocator.Instance.Register<IAnalyticsLogger, NoAnalytics>();
            RENNONORLocator.Instance.Register<IPersistentState, PersistentStateManager>();
            // The app has one product manager; here it is the last Load's (UpdateTests: the Halo update finds the
            // other unit among its products).
            RENNONORLocator.Instance.Register<IProductManager, CurrentProductManager>();
            // UpdateTests: what DesktopInitializer registers for the update screens.
            RENNONORLocator.Instance.Register<Presentation.Desktop.Mobile.Services.Navigation.ICSNavigationService, Presentation.Desktop.Mobile.Services.Navigation.CSNavigationService>();
            RENNONORLocator.Instance.Register<Core.Services.Device.IDevice, Presentation.Desktop.Services.CSDevice.DeviceManager>();
            RENNONORLocator.Instance.Register<Core.Services.InstallExternal.IInstallerExternal, Presentation.Desktop.Services.InstallInternal.InstallExternalManager>();
            // FeedbackTests: what MobileInitializer registers for feedback and rating.
            RENNONORLocator.Instance.Register<Presentation.Mobile.Services.Rate.IRateService, Presentation.Mobile.Services.Rate.RateManager>();
            RENNONORLocator.Instance.RegisterWithoutSingleInstance<Core.Services.Compress.ICompress, Core.Services.Compress.CompressManager>();
            RENNONORLocator.Instance.RegisterWithoutSingleInstance<Presentation.Mobile.Services.Dropbox.IDropbox, Presentation.Mobile.Services.Dropbox.DropboxManager>();
            RENNONORLocator.Instance.RegisterWithoutSingleInstance<Presentation.Mobile.Services.StoreReview.IStoreReviewManager, Presentation.Mobile.Services.StoreReview.StoreReviewManager>();
            RENNONORLocator.Instance.Build();
#if MOBILE_READY
            mobile.RegisterMappings();
#endif
            return (IODeviceManager)DependencyService.Get<IIODeviceManager>();
        });

        static readonly TestRegistry Registry = new TestRegistry();

        static int FreePort()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public ProductFixture() => _ = _devices.Value;

        public IODeviceManager Devices => _devices.Value;

        public IWorkflowManager Workflows => RENNONORLocator.Instance.Resolve<IWorkflowManager>();

        // Attaches the simulated headsets (by name, as the host's --device does, or set up by the test),
        // creates T, has a new ProductManager register it (the headsets are bound to its endpoints) and
        // discover it (they are plugged in), then loads it. Throws when the load fails or times out.
        public Task<Loaded<T>> Load<T>(params string[] deviceNames) where T : Product, new() =>
            LoadAttached<T>(Devices.Attach(deviceNames));

        public Task<Loaded<T>> Load<T>(params SimulatedDevice[] devices) where T : Product, new()
        {
            foreach (var device in devices)
                Devices.Attach(device);
            return LoadAttached<T>(devices);
        }

        async Task<Loaded<T>> LoadAttached<T>(IReadOnlyList<SimulatedDevice> devices) where T : Product, new()
        {
            var product = new T();
            var available = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            var manager = CurrentProductManager.Current = new ProductManager { ProductAvailable = p => available.TrySetResult(true) };
            var loaded = new TaskCompletionSource<Core.Products.Version>(TaskCreationOptions.RunContinuationsAsynchronously);
            product.Loaded = (p, running, latest, priority, notes, retry) => loaded.TrySetResult(running);
            product.LoadFailed = (p, error, retry) => loaded.TrySetException(new Exception($"Load failed: {error}"));
            try
            {
                Registry.SupportedProducts = new HashSet<Product> { product };
                manager.StartDiscovery();
                await available.Task.WaitAsync(Timeout);
                manager.StopDiscovery();
                product.Load();
                return new Loaded<T>(product, devices, await loaded.Task.WaitAsync(Timeout));
            }
            catch
            {
                manager.StopDiscovery();
                new Loaded<T>(product, devices, null).Dispose();
                throw;
            }
        }

        // How the next count workflows of this type end: null for one that finished, its error for one
        // that failed.
        public Task<List<Error>> Outcomes<TWorkflow>(int count = 1) where TWorkflow : Workflow
        {
            var outcomes = new List<Error>();
            var done = new TaskCompletionSource<List<Error>>(TaskCreationOptions.RunContinuationsAsynchronously);
            void End(Workflow workflow, Error error)
            {
                lock (outcomes)
                {
                    if (workflow is TWorkflow && outcomes.Count < count)
                        outcomes.Add(error);
                    if (outcomes.Count == count)
                        done.TrySetResult(outcomes);
                }
            }
            EventHandler<WorkflowFinishedEventArgs> finished = (s, e) => End(e.Workflow, null);
            EventHandler<WorkflowFailedEventArgs> failed = (s, e) => End(e.Workflow, e.Error ?? new Error("", Error.CODE.NONE, "failed"));
            Workflows.Finished += finished;
            Workflows.Failed += failed;
            return done.Task.WaitAsync(Timeout).ContinueWith(t =>
            {
                Workflows.Finished -= finished;
                Workflows.Failed -= failed;
                return t.Result;
            });
        }

        public sealed class Loaded<T> : IDisposable where T : Product
        {
            public Loaded(T product, IReadOnlyList<SimulatedDevice> devices, Core.Products.Version firmwareVersion)
            {
                Product = product;
                Devices = devices;
                FirmwareVersion = firmwareVersion;
            }

            public T Product { get; }

            // The running firmware version Loaded reported.
            public Core.Products.Version FirmwareVersion { get; }

            public IReadOnlyList<SimulatedDevice> Devices { get; }

            public TDevice Device<TDevice>() where TDevice : SimulatedDevice => Devices.OfType<TDevice>().First();

            // Unloads the product, pulls its headsets out and stops it hearing later tests' workflows.
            public void Dispose()
            {
                Product.Unload();
                foreach (var device in Devices)
                    device.Unplug();
                Product.UnregisterWorkflowEventHandlers();
            }
        }

        sealed class CurrentProductManager : IProductManager
        {
            internal static ProductManager Current = new ProductManager();
            public Action<Product> ProductAvailable { get => Current.ProductAvailable; set => Current.ProductAvailable = value; }
            public Action<Product> UnsupportedProductAvailable { get => Current.UnsupportedProductAvailable; set => Current.UnsupportedProductAvailable = value; }
            public Action<Product> ProductUnavailable { get => Current.ProductUnavailable; set => Current.ProductUnavailable = value; }
            public HashSet<Product> AllProducts => Current.AllProducts;
            public HashSet<Product> AvailableProducts => Current.AvailableProducts;
            public bool UnloadAvailableProducts() => Current.UnloadAvailableProducts();
            public void StartDiscovery() => Current.StartDiscovery();
            public void StopDiscovery() => Current.StopDiscovery();
        }

        sealed class TestRegistry : IProductRegistry
        {
            public HashSet<Product> SupportedProducts { get; set; } = new HashSet<Product>();

            public HashSet<Product> UnsupportedProducts { get; } = new HashSet<Product>();
        }

        // Analytics go nowhere in the tests.
        sealed class NoAnalytics : IAnalyticsLogger
        {
            public System.Diagnostics.Stopwatch StartAppTimer { get; } = new System.Diagnostics.Stopwatch();
            public bool IsProductFound { get; set; }
            public void StartTimeTimmer() { }
            public void StopTimeTimmer() { }
            public void SendLog(AnalyticsLogLevel logLevel, string title) { }
            public void SendLog(AnalyticsLogLevel logLevel, string title, string key, string value) { }
            public void ProductNotFoundEvent() { }
            public void DelayedloadEvent(string productName, Core.Products.Version fwVersion) { }
            public void ApplySettingOnProductEvent(IAnalyticSetting setting) { }
            public void LoadSettingOnProductEvent(IAnalyticSetting setting) { }
            public void SocialMediaEvent(string productCodeName, SOCIAL_MEDIA socialMedia) { }
            public void AppConnectedFromLaunchEvent(IPlatformInfo platformInfo) { }
            public void LaunchingProductSuccessEvent(Product product) { }
            public void AppLaunchedEvent(IPlatformInfo platformInfo) { }
            public void AppLaunchedSuccessConnectionEvent(IPlatformInfo platformInfo, Product product) { }
            public void AppConnectTimeoutFromLaunchEvent(List<string> advertisementNames, IPlatformInfo platformInfo, Product product) { }
            public void AppConnectTimeoutFromLaunchRepeatEvent(List<string> advertisementNames, IPlatformInfo platformInfo) { }
            public void AppConnectFailFromLauncEvent(List<string> advertisementNames, IPlatformInfo platformInfo) { }
            public void AppFastRelaunchEvent(IPlatformInfo platformInfo) { }
            public void FirmwareUpdateEvent(IPlatformInfo platformInfo, Product product, Core.Products.Version fwVersionBeforeUpdate, FW_UPDATE_STATUS fwUpdateStatus) { }
            public void SoftwareUpdateEvent(IPlatformInfo platformInfo, SW_UPDATE_STATUS swUpdateStatus) { }
        }
    }
}
