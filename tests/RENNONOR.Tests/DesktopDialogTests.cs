using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Core.Products.Halo.Workflows;
using RENNONOR.Host.Platform;
using RENNONOR.Host.Platform.Devices;
using RENNONOR.Presentation.Desktop;
using RENNONOR.Presentation.Desktop.Mobile.Services.Navigation;
using RENNONOR.Presentation.Desktop.Services.Dialog;
using RENNONOR.Presentation.Desktop.Services.Initializer;
using RENNONOR.Presentation.Desktop.View.Dialogs;
using RENNONOR.Presentation.Desktop.View.Dialogs.Halo;
using RENNONOR.Presentation.Desktop.View.Landing;
using RENNONOR.Presentation.Desktop.ViewModel.Dialogs;
using RENNONOR.Presentation.Desktop.ViewModel.EqualizerViewModel.Halo.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.LandingViewModel;
using RENNONOR.Presentation.Desktop.ViewModel.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Halo.HaloX;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using RENNONOR.Tests.Support;
using Xunit;
using DesktopLocalized = RENNONOR.Presentation.Desktop.Localization.Localized;
using static RENNONOR.Tests.Support.ProductFixture;

namespace RENNONOR.Tests
{
    // The desktop dialogs as the desktop view models open them from the locator, over a
    // Halo X loaded on its simulated headset.
    [Collection(ProductCollection.Name)]
    public class DesktopDialogTests
    {
        readonly ProductFixture _fixture;

        public DesktopDialogTests(ProductFixture fixture)
        {
            _fixture = fixture;
            // What the desktop app sets before its screens (their version label).
            Core.GlobalState.Instance.BuildInfo ??= Xamarin.Forms.DependencyService.Get<Core.Platform.IBuildInfo>();
        }

        // Restore in the Halo settings dialog brings the headset back to its factory settings, and
        // the product reports them.
        [Fact]
        public async Task SettingsDialogRestoreResetsTheHeadset()
        {
            var tx = SimulatedHalo.HaloXTX();
            var defaults = new HaloSettings();
            tx.State.ANCEnabled = !defaults.ANCEnabled;
            tx.State.Game.BassBoostLevel = 90;
            using var halo = await _fixture.Load<HaloXTXProduct>(tx);
            var settings = new DialogSettingsViewModel(halo.Product);

            var outcomes = _fixture.Outcomes<RestoreDefaultsWorkflow>();
            settings.RestoreClickedCommand.Execute(null);
            Assert.All(await outcomes, Assert.Null);

            Assert.Equal(defaults.ANCEnabled, tx.State.ANCEnabled);
            Assert.Equal(defaults.Game.BassBoostLevel, tx.State.Game.BassBoostLevel);
            Assert.Equal(defaults.ANCEnabled, halo.Product.ANCEnabled);
        }

        // The settings dialog's links open the privacy policy, the FAQs and the support page of the
        // headset's model (Halo X here) in the browser.
        [Fact]
        public async Task SettingsDialogLinksOpenTheModelsPages()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var settings = new DesktopSettingsDialog(halo.Product);
            var opened = FormsHost.OpenedUris.Count;

            OnMain(() =>
            {
                settings.PrivacyPolicyClickedCommand.Execute(null);
                settings.FAQsClickedCommand.Execute(null);
                settings.TechSupportClickedCommand.Execute(null);
            });

            var links = new[] { DesktopLocalized.PrivacyPolicyLink, DesktopLocalized.FAQLink, Core.Localization.Localized.SupportLinkX };
            Assert.Equal(links.Select(link => new Uri(link)), FormsHost.OpenedUris.Skip(opened));
        }

        // The settings dialog with the browser DesktopInitializer registers (IWebBrowser: the desktop
        // WebBrowserManager over the host's IWebBrowsing).
        sealed class DesktopSettingsDialog : DialogSettingsViewModel
        {
            public DesktopSettingsDialog(Core.Products.Product product) : base(product) =>
                WebBrowser = new Presentation.Desktop.Services.WebBrowser.WebBrowserManager();
        }

        // Through the alert dialog: Save as new asks for a name in the dialog; OK saves the curve on
        // the headset under that name and the dialog turns into the confirmation.
        [Fact]
        public async Task SaveAsNewPresetDialogSavesTheTypedName()
        {
            var tx = SimulatedHalo.HaloXTX();
            tx.State.Game.SavedPresets[2] = new HaloNBandPreset("Arena", new byte[] { 60, 58, 56, 54, 52, 50, 48, 46, 44, 42 });
            using var halo = await _fixture.Load<HaloXTXProduct>(tx);
            var home = new HomeHaloXViewModel();
            await home.Start(halo.Product);
            var equalizer = home.EqualizerHaloVM;
            var shown = new System.Collections.Generic.List<bool>();
            equalizer.InitEqualizerAlertDialogIsVisibleAction(shown.Add);
            OnMain(home.OnAppearing);
            var presets = (EqualizerHaloPresetsAction)equalizer.IEqualizerPresetsAction;
            var pick = _fixture.Outcomes<ApplySettingWorkflow>(2);
            OnMain(() => presets.FunctionMode = presets.FunctionList.Single(option => option.Name == "Arena"));
            Assert.All(await pick, Assert.Null);

            OnMain(() => equalizer.SaveAsNewPresetClickedCommand.Execute(null));
            var dialog = equalizer.CustomEqualizerAlertDialog;
            Assert.True(dialog.IsAlertDialogVisible && dialog.IsInputTxtVisible);
            dialog.InputTxt = "Mine";
            // The save, then the product makes the saved preset the active one.
            var save = _fixture.Outcomes<ApplySettingWorkflow>(2);
            OnMain(() => ((CustomAlertDialogManager)dialog).OkClickedCommand.Execute(null));
            Assert.All(await save, Assert.Null);

            Leave(home);
            Assert.Contains(tx.State.Game.SavedPresets, preset => preset.Name == "Mine");
            Assert.True(dialog.IsAlertDialogVisible && !dialog.IsInputTxtVisible);
            Assert.Equal(new[] { true, false, true }, shown);
        }

        // The landing page's pairing guide button shows the guide; its close button hides it.
        [Fact]
        public void PairingGuideButtonShowsTheGuide()
        {
            var landing = new LandingViewModel();
            var shown = new System.Collections.Generic.List<bool>();
            landing.InitPairingGuideDialogIsVisibleAction(shown.Add);

            OnMain(() => landing.PairingGuideClickedCommand.Execute(null));
            var guide = (CustomPairingGuideDialogManager)landing.CustomPairingGuideDialog;
            Assert.True(guide.IsPairingGuideDialogVisible);
            OnMain(() => guide.CloseClickedCommand.Execute(null));

            Assert.False(guide.IsPairingGuideDialogVisible);
            Assert.Equal(new[] { true, false }, shown.Distinct());
        }

        // Five taps on the landing page's version open the diagnostics dialog; picking the
        // Debug run mode there sets it app-wide and offers the fake-load buttons on the landing page.
        [Fact]
        public void EasterEggOpensDiagnosticsWhoseRunModeReachesTheLanding()
        {
            var before = Core.GlobalState.Instance.RunMode;
            Core.GlobalState.Instance.RunMode = Core.RUN_MODE.Release;
            try
            {
                var landing = new LandingViewModel();
                for (int tap = 0; tap < 5; tap++)
                    OnMain(() => landing.EasterEggsClickedCommand.Execute(null));
                var diagnostics = landing.DiagnosticDialogVM;
                Assert.True(diagnostics.IsDiagnosticsDialogVisible);

                OnMain(() => diagnostics.SelectedRunMode = "Debug");

                Assert.Equal(Core.RUN_MODE.Debug, Core.GlobalState.Instance.RunMode);
                Assert.True(landing.IsFakeLoadEnabled);
            }
            finally
            {
                Core.GlobalState.Instance.RunMode = before;
            }
        }

        // The diagnostics dialog's run mode and log level pickers (their items
        // as the landing page binds them) list each mode and level once, not their alias names again.
        [Fact]
        public void DiagnosticsPickersListEachRunModeAndLogLevelOnce()
        {
            var landing = new LandingViewModel();
            for (int tap = 0; tap < 5; tap++)
                OnMain(() => landing.EasterEggsClickedCommand.Execute(null));
            var diagnostics = landing.DiagnosticDialogVM;

            Assert.Equal(new[] { "Production", "Staging", "Development", "Store", "Notigered", "Testflight", "Androidbeta", "Androidalpha", "Custom", "Then_by_days" }, diagnostics.RunModes);
            Assert.Equal(new[] { "Trace", "Debug", "Info", "Warn", "Error", "Critical", "Off" }, diagnostics.LogLevels);
        }

        // The headset unplugged, the Halo home goes back to the landing (GoRoot on
        // Windows builds a new landing page); the pairing guide and the easter-egg diagnostics open on that page.
        [Fact]
        public async Task LandingShownAgainAfterUnpluggingOpensItsDialogs()
        {
            var platform = Core.GlobalState.Instance.PlatformInfo;
            var app = Xamarin.Forms.Application.Current;
            var desktop = DesktopResources();
            Core.GlobalState.Instance.PlatformInfo = new PlatformInfo(Core.Platform.NATIVE_PLATFORM.WINDOWS);
            var navigation = Core.Locator.RENNONORLocator.Instance.Resolve<ICSNavigationService>();
            try
            {
                // Loaded ahead of the landing page, whose discovery would plug the headset in before Load listens.
                using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
                OnMain(async () => await navigation.SetNewNavigationPageAsync<LandingViewModel>());
                // The home pushed over the landing page, as the landing's resign does (a plain page for its screen).
                var home = new HomeHaloXViewModel();
                await home.Start(halo.Product);
                OnMain(async () => await app.MainPage.Navigation.PushAsync(new Xamarin.Forms.ContentPage { BindingContext = home }));

                halo.Devices[0].Unplug();
                var page = await DiagnosticsTests.Shown<LandingPage>();
                Leave(home);
                var landing = (LandingViewModel)page.BindingContext;

                OnMain(() => landing.PairingGuideClickedCommand.Execute(null));
                Assert.True(((PairingGuideDialog)page.FindByName("alertPairingGuideDialog")).IsVisible);
                for (int tap = 0; tap < 5; tap++)
                    OnMain(() => landing.EasterEggsClickedCommand.Execute(null));
                Assert.True(((AlertDiagnosticsDialog)page.FindByName("alertDiagnosticsDialog")).IsVisible);
            }
            finally
            {
                Core.Locator.RENNONORLocator.Instance.Resolve<Core.Products.ProductManager.IProductManager>().StopDiscovery();
                OnMain(() => app.Resources.MergedDictionaries.Remove(desktop));
                Core.GlobalState.Instance.PlatformInfo = platform;
            }
        }

        // In the NOTIGERED run mode the Halo home's diagnostics dialog offers Reset TX, which resets
        // the transmitter.
        [Fact]
        public async Task DiagnosticsResetTXResetsTheTransmitter()
        {
            var before = Core.GlobalState.Instance.RunMode;
            Core.GlobalState.Instance.RunMode = Core.RUN_MODE.NOTIGERED;
            try
            {
                using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
                var home = new HomeHaloXViewModel();
                await home.Start(halo.Product);
                OnMain(() => home.ShowDiagnosticsClickedCommand.Execute(null));
                Assert.True(home.DiagnosticDialogVM.IsResetTXVisible);
                var tx = halo.Device<SimulatedHalo>();
                tx.ClearReceivedFrames();

                var reset = _fixture.Outcomes<ResetTXWorkflow>();
                OnMain(() => home.DiagnosticDialogVM.ResetTXClickedCommand.Execute(null));
                // The reset unloads the product a moment later, which would take the screen back to
                // the landing page: there is none here.
                Leave(home);
                Assert.All(await reset, Assert.Null);

                Assert.Contains(tx.ReceivedFrames, frame => frame[0] == (byte)COMMAND_ID.RESET_COMMAND);
            }
            finally
            {
                Core.GlobalState.Instance.RunMode = before;
            }
        }

        // The desktop app hears its window through the host's lifecycle propagator (005's
        // App): minimized from the title bar, its discovery stops; restored, it searches again; at the end of the
        // app its log is saved. (The fixture's TB app stops hearing the propagator meanwhile.)
        [Fact]
        public void DesktopAppStopsDiscoveryWhileMinimizedAndSavesItsLogAtTheEnd()
        {
            var app = Xamarin.Forms.Application.Current;
            var native = Core.GlobalState.Instance.NativePlatform;
            var resign = Xamarin.Forms.DependencyService.Get<Core.Services.Resign.IViewModelResignedService>();
            var propagator = Xamarin.Forms.DependencyService.Get<Core.Platform.ILifecycleEventPropagator>();
            var (visibilityChanged, willTerminate) = (propagator.VisibilityChanged, propagator.WillTerminate);
            (propagator.VisibilityChanged, propagator.WillTerminate) = (null, null);
            var products = Core.Locator.RENNONORLocator.Instance.Resolve<Core.Products.ProductManager.IProductManager>();
            try
            {
                OnMain(() => new AudioHubApp(null));
                // The landing page waiting for a headset.
                products.StartDiscovery();
                Assert.True(_fixture.Devices.IsDiscovering);

                OnMain(() => new LandingViewModel().MinimizeButtonClickedCommand.Execute(null));
                Assert.False(_fixture.Devices.IsDiscovering);
                // What 005's window does when it is shown again (its tray's Open, its state back to Normal).
                ((PlatformUtilities)Xamarin.Forms.DependencyService.Get<Presentation.Desktop.Services.PlatformUtilities.IPlatformUtilities>()).RestoreWindowAction();
                Assert.True(_fixture.Devices.IsDiscovering);

                HostLifecycle.Terminate();
                Xamarin.Forms.DependencyService.Get<Core.Platform.IFilesystemManager>().ReadUTF8LocalFile("rennonor.log", out var log);
                Assert.Contains($"\"{Core.Logger.BUFFER_KEY}\"", log);
            }
            finally
            {
                products.StopDiscovery();
                // What AudioHubApp's constructor set goes back to the fixture's TB app.
                (propagator.VisibilityChanged, propagator.WillTerminate) = (visibilityChanged, willTerminate);
                Xamarin.Forms.DependencyService.RegisterSingleton(resign);
                Core.GlobalState.Instance.NativePlatform = native;
                OnMain(() => Xamarin.Forms.Application.Current = app);
            }
        }

        // What AudioHubApp gives the desktop pages, in the app shown here: its resources (AudioHubApp.xaml)
        // and the screen names the navigation logs.
        internal static Xamarin.Forms.ResourceDictionary DesktopResources()
        {
            Xamarin.Forms.DependencyService.Register<IConstants, ConstantsManager>();
            Xamarin.Forms.ResourceDictionary resources = null;
            OnMain(() =>
            {
                var app = Xamarin.Forms.Application.Current;
                var desktop = (AudioHubApp)RuntimeHelpers.GetUninitializedObject(typeof(AudioHubApp));
                typeof(Xamarin.Forms.Application).GetConstructor(Type.EmptyTypes).Invoke(desktop, null);
                typeof(AudioHubApp).GetMethod("InitializeComponent", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(desktop, null);
                Xamarin.Forms.Application.Current = app;
                app.Resources.MergedDictionaries.Add(resources = desktop.Resources);
            });
            return resources;
        }

        // What the page's disappearing does: the screen lets go of the product and its manager.
        internal static void Leave(Presentation.Desktop.ViewModel.HomeViewModel.Halo.HomeHaloViewModel home) => OnMain(() =>
        {
            home.OnDisappearing();
            home.Dispose();
        });

    }
}
