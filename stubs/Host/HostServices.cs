// Stand-in for what the host projects register in Xamarin.Forms' DependencyService before they create the
// app: on a phone 008's [assembly: Dependency] classes and the platform classes 004's or 003's MainActivity
// registers, on Windows 005's and 009's (009's DesktopUpdaterWrapper is the simulated
// headsets' updater, Devices/SimulatedDesktopUpdater). Each one is a stand-in of this folder,
// except the classes that use no platform API, which are compiled here from the host's own files: the
// lifecycle propagators and the product registries of 004, 003 and 005, and 005's AnalyticsStateManager
// (over a stand-in of its settings class, WpfStorage.cs) and HotkeysPeristanteStateManager (WpfHotkeyStorage.cs).
// (005's audio classes: Win32AudioManager, AudioMasterVolumeManager, EchoRecorder, AudioPlayer, IntervalAudioPlayer.)
using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Services.AppLifeCycle;
using RENNONOR.Core.Services.ClassicBluetoothStatus;
using RENNONOR.Core.Services.DevicePermissions;
using RENNONOR.Core.Services.Market;
using RENNONOR.Core.Storage;
using RENNONOR.Host.Platform.Devices;
using RENNONOR.Presentation.Desktop.Services.PlatformUtilities;
using RENNONOR.Presentation.Mobile.Services.WebBrowser;
using Xamarin.Forms;

namespace RENNONOR.Host.Platform
{
    public static class HostServices
    {
        public static void Register(HostedApp app)
        {
            DependencyService.Register<IFilesystemManager, FilesystemManager>();
            DependencyService.Register<INativeLogger, NativeLogger>();
            DependencyService.Register<IBuildInfo, BuildInfo>();
            DependencyService.RegisterSingleton<IPlatformInfo>(new PlatformInfo(app.NativePlatform));
            DependencyService.Register<IIODeviceManager, IODeviceManager>();
            if (app.IsPhone)
                RegisterAndroid(app);
            else
                RegisterWindows();
        }

        static void RegisterAndroid(HostedApp app)
        {
            DependencyService.Register<ICaffeine, Caffeine>();
            DependencyService.Register<IClassicBluetoothHSStatusManagerService, ClassicBluetoothHSStatus>();
            if (app == HostedApp.Evvezo)
            {
                DependencyService.Register<ILifecycleEventPropagator, RENNONOR.App.Evvezo.Android.Platform.LifecycleEventPropagator>();
                DependencyService.Register<IProductRegistry, RENNONOR.App.Evvezo.Android.Platform.ProductRegistry>();
            }
            else
            {
                DependencyService.Register<ILifecycleEventPropagator, RENNONOR.App.TB.Android.Platform.LifecycleEventPropagator>();
                DependencyService.Register<IProductRegistry, RENNONOR.App.TB.Android.Platform.ProductRegistry>();
                DependencyService.Register<RENNONOR.Presentation.Mobile.Services.ScreenOrientation.IScreenOrientationService, ScreenOrientation>();
                DependencyService.Register<IMarketService, MarketService>();
            }
            // 004 registers its AppLifeCycle, 003 the 008 AppLifeCycleBase that 004's wraps.
            DependencyService.Register<IAppLifeCycle, AppLifeCycle>();
            DependencyService.Register<IPermissionsManagerService, PermissionsManager>();
            DependencyService.Register<IConnectivitySettingsService, ConnectivitySettings>();
            DependencyService.Register<IWebBrowsing, WebBrowser>();
            // 008's AirPearlOTAerWrapper over the native OTA updater; the simulated earbuds take the images.
            DependencyService.Register<IGaldeLioWrapper, SimulatedGaldeLio>();
        }

        static void RegisterWindows()
        {
            DependencyService.Register<ILifecycleEventPropagator, RENNONOR.App.WPF.Platform.LifecycleEventPropagator>();
            DependencyService.Register<IPlatformUtilities, PlatformUtilities>();
            DependencyService.Register<Presentation.Desktop.Services.InstallInternal.IInstallExternal, InstallExternal>();
            DependencyService.Register<Presentation.Desktop.Services.CSDevice.IInternetAvailability, InternetAvailability>();
            DependencyService.Register<IWin32AudioManager, Win32AudioManager>();
            DependencyService.Register<IAudioMasterVolume, AudioMasterVolume>();
            DependencyService.Register<IEchoRecorder, EchoRecorder>();
            DependencyService.Register<IAudioPlayer, AudioPlayer>();
            DependencyService.Register<IIntervalAudioPlayer, IntervalAudioPlayer>();
            DependencyService.Register<IDesktopUpdaterWrapper, SimulatedDesktopUpdater>();
            DependencyService.Register<Presentation.Desktop.Services.WebBrowser.IWebBrowsing, WebBrowser>();
            DependencyService.Register<IProductRegistry, RENNONOR.App.WPF.Platform.ProductRegistry>();
            // Read by Core's PersistentStateManager; the phone apps register 011's themselves.
            DependencyService.Register<IAnalyticsState, RENNONOR.App.WPF.Storage.AnalyticsStateManager>();
            DependencyService.Register<IHotkeysPersistenteState, RENNONOR.App.WPF.Storage.HotkeysPeristanteStateManager>();
            DependencyService.Register<RENNONOR.Core.Hotkeys.IHotkey, HotkeyManager>();
        }
    }
}
