// The headless start of the three apps: does what the Android activity (004/003 MainActivity) or the WPF
// window (005 MainWindow) does and no more. It sets up the Forms platform stand-in, names the app to the
// Essentials stand-in, registers the platform services as the host project would, attaches the named
// simulated headsets (plugged in when the app's discovery finds them), creates the app class, loads and
// launches it, and prints each page the app shows (page class, view model class, title), each popup it
// opens, and each product it loads (product class, firmware version) on standard output; the platform's
// and the app's logs go to standard error. Nobody sits at the host: as FormsHost answers an alert with its
// accept button, a popup is answered with its last visible button (the OK of the apps' dialogs). It runs
// until Ctrl+C or until standard input closes, and exits with 1 if the app crashed.
//
// --firmware-server serves the backend (stubs/FirmwareServer) at the port of RENNONOR_API_ENDPOINT.
//
//     dotnet run --project examples/Host -- --app desktop|tb|evvezo [--device NAME]... [--firmware-server]
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Autofac;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.EventArgs;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Host.Platform;
using RENNONOR.Host.Platform.Devices;
using RENNONOR.Presentation.Desktop;
using RENNONOR.Presentation.Mobile.Evvezo;
using RENNONOR.Presentation.Mobile.TB;
using Rg.Plugins.Popup.Events;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Version = RENNONOR.Core.Products.Version;

namespace RENNONOR.Host
{
    public static class Program
    {
        const string Usage = "usage: --app desktop|tb|evvezo [--device NAME]... [--firmware-server]";

        // How each host creates its app (on the main thread). The desktop's single-instance mutex is
        // 005 MainWindow's: a second instance leaves at once.
        static readonly Dictionary<HostedApp, Func<Application>> CreateApp = new Dictionary<HostedApp, Func<Application>>
        {
            [HostedApp.TB] = () => new SelriMexApp(),
            [HostedApp.Evvezo] = () => new EvvezoApp(),
            [HostedApp.Desktop] = () =>
            {
                _singleInstance = new Mutex(true, "RENNONOR.App.WPF");
                if (!_singleInstance.WaitOne(TimeSpan.Zero, true))
                    return null;
                return new AudioHubApp(_singleInstance);
            },
        };

        static Mutex _singleInstance;
        static Page _shownPage;

        public static int Main(string[] args)
        {
            if (!TryParse(args, out var host, out var devices))
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }

            using var server = args.Contains("--firmware-server") ? FirmwareServer.FirmwareServer.Start(Core.Network.Constants.BASE_API_ENDPOINT_URI.Port) : null;
            var stop = new ManualResetEventSlim();
            var exitCode = 0;
            FormsHost.Init(host.RuntimePlatform);
            FormsHost.MainThread.UnhandledException += (sender, e) =>
            {
                Console.Error.WriteLine($"The app crashed: {e}");
                exitCode = 1;
                stop.Set();
            };
            FormsHost.PageShown += PrintPage;
            PopupNavigation.Instance.Pushed += AnswerPopup;
            var version = typeof(Program).Assembly.GetName().Version;
            EssentialsHost.SetApp(host.PackageName, version.ToString(3), version.Revision.ToString());
            HostServices.Register(host);

            // The headsets are attached before the app registers its products, so that their endpoints
            // get them; discovery plugs them in once the app runs.
            foreach (var name in devices.Where(name => !SimulatedDevices.IsKnown(name)))
                Console.Error.WriteLine($"unknown device: {name}");
            ((IODeviceManager)DependencyService.Get<IIODeviceManager>()).Attach(devices.Where(SimulatedDevices.IsKnown).ToArray());
            // Before the app exists: it registers its workflow manager and builds the locator itself (in its
            // constructor or its OnStart), and its discovery may start a load before the host gets a turn on the
            // main thread. A decorator on the locator's builder (reached as ProductFixture reaches it) joins the
            // host's handler to each workflow manager the locator hands out, whichever the app registered.
            var locator = (ContainerBuilder)typeof(RENNONORLocator).GetField("_containerBuilder", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(RENNONORLocator.Instance);
            locator.RegisterDecorator<IWorkflowManager>((context, parameters, manager) => { manager.Started += PrintLoadOf; return manager; });

            Application app = null;
            try
            {
                FormsHost.MainThread.Invoke(() =>
                {
                    if (host.IsPhone)
                    {
                        AppCenter.Start(host.AppCenterSecret, typeof(Analytics), typeof(Crashes));
                        Crashes.SetEnabledAsync(true);
                        Device.SetFlags(new[] { "SwipeView_Experimental" });
                    }
                    app = CreateApp[host]();
                });
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"The app could not be created: {(e is TypeLoadException ? e.Message : e.ToString())}");
                return 1;
            }
            if (app == null)
            {
                Console.Error.WriteLine("The desktop app is running already.");
                return 0;
            }
            if (host.IsPhone)
                VersionTracking.Track();
            FormsHost.LoadApplication(app);
            if (!host.IsPhone)
                FormsHost.MainThread.Invoke(() => AppCenter.Start(host.AppCenterSecret, typeof(Analytics), typeof(Crashes)));
            HostLifecycle.Launch();
            FormsHost.MainThread.Invoke(() => _singleInstance?.ReleaseMutex());

            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            new Thread(() =>
            {
                while (Console.In.ReadLine() != null)
                {
                }
                stop.Set();
            }) { IsBackground = true, Name = "stdin" }.Start();
            stop.Wait();

            if (exitCode == 0)
            {
                try
                {
                    HostLifecycle.Terminate();
                    FormsHost.WaitForIdle();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine($"The app crashed: {e}");
                    exitCode = 1;
                }
            }
            return exitCode;
        }

        static bool TryParse(string[] args, out HostedApp host, out List<string> devices)
        {
            host = null;
            devices = new List<string>();
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] == "--firmware-server")
                    continue;
                if (i + 1 >= args.Length)
                    return false;
                switch (args[i])
                {
                    case "--app":
                        host = HostedApp.Named(args[++i]);
                        if (host == null)
                            return false;
                        break;
                    case "--device":
                        devices.Add(args[++i]);
                        break;
                    default:
                        return false;
                }
            }
            return host != null;
        }

        // A load workflow has started: the app has set its Loaded handler on the product by now. The host's
        // goes first, so that the load is printed even when the app's handler fails.
        static void PrintLoadOf(object sender, WorkflowStartedEventArgs e)
        {
            if (e.Workflow.Input is LoadProductWorkflowInput load)
                load.Product.Loaded = PrintLoaded + (load.Product.Loaded - PrintLoaded);
        }

        static void PrintLoaded(Product product, Version runningFWVersion, Version latestFWVersion, FW_RELEASE_PRIORITY priority, ReleaseNotes releaseNotes, bool forUpdateRetry) =>
            Console.WriteLine($"product loaded: {product.GetType().FullName} firmware {runningFWVersion}");

        static void AnswerPopup(object sender, PopupNavigationEventArgs e)
        {
            Console.WriteLine($"popup: {e.Page.GetType().FullName}  view model: {e.Page.BindingContext?.GetType().FullName ?? "(none)"}");
            var button = Buttons(e.Page).LastOrDefault(b => b.IsVisible && b.IsEnabled);
            if (button != null)
                FormsHost.MainThread.Post(() => ((IButtonController)button).SendClicked());
        }

        static IEnumerable<Button> Buttons(Element element)
        {
            if (element is Button button)
                yield return button;
            foreach (var child in ((IElementController)element).LogicalChildren)
                foreach (var inner in Buttons(child))
                    yield return inner;
        }

        static void PrintPage(Page page)
        {
            if (page == _shownPage)
                return;
            _shownPage = page;
            Console.WriteLine($"page: {page.GetType().FullName}  view model: {page.BindingContext?.GetType().FullName ?? "(none)"}  title: {page.Title ?? ""}");
        }
    }
}
