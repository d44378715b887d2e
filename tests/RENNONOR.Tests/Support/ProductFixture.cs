// Shared set-up for tests that load a real product over simulated headsets: the Forms platform stand-in,
// the desktop and TB hosts' platform services, the TB app with the locator its initializer builds (once per
// process; analytics go to the App Center stand-in's log in the test folder), and a Load that attaches the
// named headsets, lets Core's ProductManager find the product and loads it. Every test class that touches
// DependencyService or the locator joins [Collection(ProductCollection.Name)]: the tests run one at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.ProductManager;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.EventArgs;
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
            Environment.SetEnvironmentVariable("APPCENTER_LOG", Path.Combine(dir, "appcenter.log"));
            Environment.SetEnvironmentVariable("DROPBOX_ROOT", Path.Combine(dir, "dropbox"));
            FormsHost.Init(Device.WPF);
            // RENNONOR_TEST_LOG=file: Forms' and the app's log go there, else nowhere.
            var log = Environment.GetEnvironmentVariable("RENNONOR_TEST_LOG");
            FormsHost.Log = log == null ? TextWriter.Null : TextWriter.Synchronized(new StreamWriter(log, true) { AutoFlush = true });
            // The desktop host's platform services (Atlas reads its Windows audio through them), then the TB
            // host's over them, and the TB app as SelriMexApp and its OnStart build it: its stores, files,
            // legacy state, GlobalState, logger and resources, then MobileTBInitializer's locator and mappings.
            HostServices.Register(HostedApp.Desktop);
            EssentialsHost.SetApp(HostedApp.TB.PackageName, "1.0.0", "1");
            HostServices.Register(HostedApp.TB);
            DependencyService.RegisterSingleton<IProductRegistry>(Registry);
            // The desktop view models' navigation and dialogs, as DesktopInitializer registers them (before the
            // TB initializer builds the locator).
            RENNONORLocator.Instance.Register<Presentation.Desktop.Mobile.Services.Navigation.ICSNavigationService, Presentation.Desktop.Mobile.Services.Navigation.CSNavigationService>();
            RENNONORLocator.Instance.Register<Presentation.Desktop.Services.Dialog.ICustomPairingGuideDialog, Presentation.Desktop.Services.Dialog.CustomPairingGuideDialogManager>();
            RENNONORLocator.Instance.RegisterWithoutSingleInstance<Presentation.Desktop.Services.Dialog.ICustomAlertDialog, Presentation.Desktop.Services.Dialog.CustomAlertDialogManager>();
            // DesktopDialogTests: the landing view model, a new one for each landing page as DesktopInitializer has it.
            RENNONORLocator.Instance.RegisterWithoutSingleInstance<Presentation.Desktop.ViewModel.LandingViewModel.LandingViewModel>();
            // The host's window actions ask the navigation for its top view model: its last mapping, the Atlas home.
            RENNONORLocator.Instance.RegisterWithLifeTimeScope<Presentation.Desktop.ViewModel.HomeViewModel.Atlas.HomeAtlasViewModel>();
            // UpdateTests: the desktop update screens' internet check and installer, as DesktopInitializer has them.
            RENNONORLocator.Instance.Register<Core.Services.InstallExternal.IInstallerExternal, Presentation.Desktop.Services.InstallInternal.InstallExternalManager>();
            // The app has one product manager, which found the loaded product; here it is the last Load's (the
            // Halo update finds the other unit among its products). The app's own registration comes later, so
            // the locator hands this one out in its place.
            var builder = (Autofac.ContainerBuilder)typeof(RENNONORLocator).GetField("_containerBuilder", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(RENNONORLocator.Instance);
            Autofac.RegistrationExtensions.RegisterDecorator<IProductManager>(builder, (context, parameters, app) => new CurrentProductManager());
            FormsHost.MainThread.Invoke(() =>
            {
                Application.Current = new Presentation.Mobile.TB.SelriMexApp();
                var initializer = new Presentation.Mobile.TB.Services.Initializer.MobileTBInitializer();
                initializer.RegisterServices();
                initializer.RegisterMappings();
                // The desktop screens' pages for their view models, as DesktopInitializer maps them.
                new Presentation.Desktop.Services.Initializer.DesktopInitializer().RegisterMappings();
            });
            // On the headless screen (pages appear as they are shown), not started: no landing page.
            FormsHost.LoadApplication(Application.Current, start: false);
            GlobalState.Instance.IsAppInForeground = true;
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

        // Runs the action on the app's main thread, as a tap or the page would, and waits for what it posts.
        public static void OnMain(Action action)
        {
            FormsHost.MainThread.Invoke(action);
            FormsHost.WaitForIdle();
        }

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

            // Unloads the product, pulls its headsets out (unheard by the test's screens) and stops it
            // hearing later tests' workflows.
            public void Dispose()
            {
                Product.Unload();
                Product.ProductUnavailable = null;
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
    }
}
