// Stand-in for what Forms.Init and LoadApplication do in the Android/Windows host, for a host with no
// screen: the platform services behind Device (main thread, timers, runtime platform, idiom, screen), the
// system resources and the property store that Application asks for, Forms' own log, the app's pages
// shown as the renderers show them, and the dialogs a page displays (logged, kept, and answered by
// AnswerAlert, as nobody sits at the host to tap a button).
using System;
using System.Collections.Generic;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace RENNONOR.Host.Platform
{
    public static class FormsHost
    {
        static readonly object _lock = new object();
        static readonly object _subscriber = new object();
        static readonly List<Uri> _openedUris = new List<Uri>();
        static readonly List<AlertArguments> _alerts = new List<AlertArguments>();
        static MainThreadDispatcher _mainThread;
        static HeadlessPlatformServices _services;

        // Where the host writes what the platform would have shown or logged (standard error by default).
        public static TextWriter Log { get; set; } = Console.Error;

        // The host's own files (the application store): RENNONOR_HOST_DIR, else rennonor/host in the temp folder.
        public static string DataDirectory =>
            Environment.GetEnvironmentVariable("RENNONOR_HOST_DIR") ?? Path.Combine(Path.GetTempPath(), "rennonor", "host");

        // How the user answers an alert: true taps its accept button, false its cancel button. By default the
        // accept button, where there is one.
        public static Func<AlertArguments, bool> AnswerAlert { get; set; } = alert => alert.Accept != null;

        public static MainThreadDispatcher MainThread => _mainThread ?? throw new InvalidOperationException("Call FormsHost.Init first.");

        public static string RuntimePlatform => _services?.RuntimePlatform;

        public static bool QuitRequested { get; private set; }

        // Raised on the main thread each time a page comes into view (the main page when it is set, the page
        // a NavigationPage pushes, the one in view again after a pop), with the page the user sees: inside a
        // NavigationPage its current page, inside a tabbed page the selected one, inside a flyout page its
        // detail.
        public static event Action<Page> PageShown;

        public static IReadOnlyList<Uri> OpenedUris
        {
            get { lock (_lock) return _openedUris.ToArray(); }
        }

        public static IReadOnlyList<AlertArguments> Alerts
        {
            get { lock (_lock) return _alerts.ToArray(); }
        }

        // Sets Xamarin.Forms up as the host named by runtimePlatform would (Device.Android or Device.iOS: a
        // phone; Device.WPF, Device.UWP, Device.macOS: a desktop). Called again, it switches the platform.
        public static void Init(string runtimePlatform)
        {
            lock (_lock)
            {
                if (_services == null)
                {
                    _mainThread = new MainThreadDispatcher();
                    _services = new HeadlessPlatformServices(_mainThread, runtimePlatform);
                    Device.PlatformServices = _services;
                    DependencyService.Register<ISystemResourcesProvider, HeadlessSystemResources>();
                    DependencyService.Register<IDeserializer, HeadlessDeserializer>();
                    Xamarin.Forms.Internals.Log.Listeners.Add(new DelegateLogListener((category, message) => Log.WriteLine($"[Forms {category}] {message}")));
                    MessagingCenter.Subscribe<Page, AlertArguments>(_subscriber, Page.AlertSignalName, OnAlert);
                }
                _services.RuntimePlatform = runtimePlatform;
                var phone = runtimePlatform == Device.Android || runtimePlatform == Device.iOS;
                Device.SetIdiom(phone ? TargetIdiom.Phone : TargetIdiom.Desktop);
                Device.Info = new HeadlessDeviceInfo(phone);
            }
        }

        // What the Android activity / WPF window does with the app it loads: shows its main page (and each
        // main page it sets later), then starts it (a test that builds the app's locator itself: start false).
        // Runs on the main thread.
        public static void LoadApplication(Application application, bool start = true)
        {
            MainThread.Invoke(() =>
            {
                var platform = new HeadlessPlatform();
                application.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == nameof(Application.MainPage))
                        platform.SetPage(application.MainPage);
                };
                platform.SetPage(application.MainPage);
                if (start)
                    application.SendStart();
            });
        }

        // Waits until the main thread has run all that is queued on it; rethrows what failed there.
        public static void WaitForIdle(TimeSpan? timeout = null) => MainThread.WaitForIdle(timeout ?? TimeSpan.FromSeconds(30));

        internal static void RaisePageShown(Page page)
        {
            while (true)
            {
                if (page is NavigationPage navigationPage && navigationPage.CurrentPage != null)
                    page = navigationPage.CurrentPage;
                else if (page is TabbedPage tabbedPage && tabbedPage.CurrentPage != null)
                    page = tabbedPage.CurrentPage;
                else if (page is FlyoutPage flyoutPage && flyoutPage.Detail != null)
                    page = flyoutPage.Detail;
                else
                    break;
            }
            PageShown?.Invoke(page);
        }

        internal static void RecordOpenedUri(Uri uri)
        {
            lock (_lock)
                _openedUris.Add(uri);
            Log.WriteLine($"[platform] open {uri}");
        }

        internal static void RecordQuit()
        {
            QuitRequested = true;
            Log.WriteLine("[platform] quit");
        }

        static void OnAlert(Page page, AlertArguments alert)
        {
            lock (_lock)
                _alerts.Add(alert);
            var accept = AnswerAlert(alert);
            Log.WriteLine($"[platform] alert \"{alert.Title}\": {alert.Message} -> {(accept ? alert.Accept : alert.Cancel)}");
            MainThread.Post(() => alert.SetResult(accept));
        }
    }
}
