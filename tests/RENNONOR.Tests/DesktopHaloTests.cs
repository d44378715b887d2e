using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Core.Products.Halo.Workflows;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Services.ConnectStatus;
using RENNONOR.Presentation.Desktop.Interfaces;
using RENNONOR.Host.Platform;
using RENNONOR.Host.Platform.Devices;
using RENNONOR.Presentation.Desktop;
using RENNONOR.Presentation.Desktop.Mobile.Services.Navigation;
using RENNONOR.Presentation.Desktop.Services.Dialog;
using RENNONOR.Presentation.Desktop.View.Controls;
using RENNONOR.Presentation.Desktop.ViewModel.EqualizerViewModel.Halo.HaloX;
using RENNONOR.Presentation.Desktop.ViewModel.EqualizerViewModel.Halo;
using RENNONOR.Presentation.Desktop.ViewModel.FirmwareUpdateViewModel.Halo.HaloX;
using RENNONOR.Presentation.Desktop.ViewModel.HeadsetDescriptionViewModel.Halo.HaloX;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Halo;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Halo.HaloP;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Halo.HaloX;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Halo.HaloP;
using RENNONOR.Presentation.Desktop.ViewModel.LandingViewModel;
using RENNONOR.Core.Products.Halo;
using RENNONOR.Core.Services.Resign;
using Xamarin.Forms;
using RENNONOR.Presentation.Desktop.ViewModel.CustomizeViewModel.HaloX;
using RENNONOR.Presentation.Desktop.ViewModel.CustomizeViewModel.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.DashboardViewModel.Halo.HaloX;
using RENNONOR.Presentation.Desktop.ViewModel.DashboardViewModel.Halo.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.EqualizerViewModel.Halo.Utilities;
using RENNONOR.Tests.Support;
using Xunit;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using DesktopLocalized = RENNONOR.Presentation.Desktop.Localization.Localized;
using static RENNONOR.Tests.Support.ProductFixture;
using static RENNONOR.Tests.DesktopDialogTests;

namespace RENNONOR.Tests
{
    // The desktop Halo home's tabs (dashboard, customize, audio settings) over a loaded Halo X
    // and its simulated headset: what the user does on a tab reaches the headset.
    [Collection(ProductCollection.Name)]
    public class DesktopHaloTests
    {
        readonly ProductFixture _fixture;

        public DesktopHaloTests(ProductFixture fixture) => _fixture = fixture;

        [Fact]
        public async Task DashboardSliderAndSwitchReachTheHeadset()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var dashboard = Dashboard(halo.Product);

            await Apply(() => dashboard.SliderBassBoostValueChanged.Execute(0.7f));
            await Apply(() => dashboard.IsANCEnabled = !halo.Product.ANCEnabled);

            var state = halo.Device<SimulatedHalo>().State;
            Assert.Equal(70, state.Game.BassBoostLevel);
            Assert.Equal(halo.Product.ANCEnabled, state.ANCEnabled);
        }

        [Fact]
        public async Task CustomizeDropDownPickReachesTheHeadset()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var customize = new CustomizeHaloXViewModel { PCModePresetAction = new HaloPCModePresetActions(true) };
            customize.Start(halo.Product);
            var action = customize.PCModePresetAction;
            var pick = action.FunctionList.First(option => option.Type != (byte)halo.Product.PCModeRemappableButtonFunction);

            await Apply(() => action.FunctionMode = pick);

            Assert.Equal((REMAPPABLE_BUTTON_FUNCTION)pick.Type, halo.Device<SimulatedHalo>().State.RemappedPCModeButtonFunction);
        }

        [Fact]
        public async Task EqualizerPresetPickMakesTheSavedPresetActive()
        {
            var tx = SimulatedHalo.HaloXTX();
            tx.State.Game.SavedPresets[2] = new HaloNBandPreset("Arena", new byte[] { 60, 58, 56, 54, 52, 50, 48, 46, 44, 42 });
            using var halo = await _fixture.Load<HaloXTXProduct>(tx);
            var presets = new EqualizerHaloPresetsAction();
            presets.Start(halo.Product);

            // Saved slot 2 is listed after the basic presets, with the slot index plus 5 as its id.
            var arena = presets.FunctionList.Single(option => option.Name == "Arena");
            Assert.Equal(7, arena.Id);
            await Apply(() => presets.FunctionMode = arena, 2);

            Assert.Equal(EQ_MODE.NBAND, tx.State.Game.EQMode);
            Assert.Equal(2, tx.State.Game.ActivePresetIndex);
            Assert.True(presets.IsEQModeDeletable);
        }

        // A tab's tap shows that tab (app-wide CurrentTab, the tab's view model refreshed) and tells
        // the global hotkeys whether the hotkeys tab is open.
        [Fact]
        public async Task TabTapShowsTheTab()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var home = await Home(halo.Product);
            try
            {
                OnMain(() => home.TabCommand("Hotkeys"));
                Assert.Equal((int)Tabs.Hotkeys, AudioHubApp.CurrentTab);
                Assert.True(((HotkeyManager)home.HotkeysHaloVM.HotKeyManager).IsHotkeysTabOpen);

                OnMain(() => home.TabCommand("AudioSettings"));
                Assert.Equal(Tabs.AudioSettings, home.SelectedTab);
                Assert.Equal((int)Tabs.AudioSettings, AudioHubApp.CurrentTab);
                Assert.False(((HotkeyManager)home.HotkeysHaloVM.HotKeyManager).IsHotkeysTabOpen);
            }
            finally { Leave(home); }
        }

        // Pulling the headset out takes the home screen back to the landing page (navigation root).
        [Fact]
        public async Task UnpluggingTheHeadsetGoesBackToTheLanding()
        {
            var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var navigation = Navigation.Create();
            var home = new RecordedHome(navigation);
            await home.Start(halo.Product);
            OnMain(home.OnAppearing);

            halo.Devices[0].Unplug();
            await Navigation.Of(navigation).Called("GoRoot").WaitAsync(ProductFixture.Timeout);
            Leave(home);
            halo.Dispose();
            Assert.Equal(IConnectStatusService.AppConnectStatus.NotConnected, RENNONORLocator.Instance.Resolve<IConnectStatusService>().ConnectedStatus);
        }

        // A Halo X transmitter switched to its Xbox mode shows the landing's Xbox-mode panel (switch to
        // PC mode) once its console endpoint connects; unplugged, the panel hides.
        [Fact]
        public async Task XboxModeTransmitterShowsTheLandingsXboxPanelUntilUnplugged()
        {
            var desktop = DesktopResources();
            var registry = DependencyService.Get<IProductRegistry>();
            var xbox = new SimulatedHaloXbox();
            _fixture.Devices.Attach(xbox);
            var products = new Core.Products.ProductManager.ProductManager();
            Presentation.Desktop.View.Landing.LandingPage page = null;
            var load = _fixture.Outcomes<LoadWorkflow>();
            try
            {
                // The desktop's products (005's registry), which its landing discovers as it appears.
                DependencyService.RegisterSingleton<IProductRegistry>(new App.WPF.Platform.ProductRegistry());
                OnMain(() => ((IPageController)(page = new Presentation.Desktop.View.Landing.LandingPage { BindingContext = new RecordedLanding(null, products) })).SendAppearing());
                var panel = DiagnosticsTests.Controls<Presentation.Desktop.View.Controls.SwitchToPCModeControl.SwitchToPCModeControl>(page).Single();
                await Until(() => panel.IsVisible);

                xbox.Unplug();
                await Until(() => !panel.IsVisible);
                // The landing's load of the dongle ends (it fails: no PC endpoint) before the next test's.
                Assert.NotNull(Assert.Single(await load));
            }
            finally
            {
                OnMain(() => ((IPageController)page)?.SendDisappearing());
                products.StopDiscovery();
                DependencyService.RegisterSingleton(registry);
                foreach (var product in products.AllProducts)
                    product.UnregisterWorkflowEventHandlers();
                OnMain(() => Application.Current.Resources.MergedDictionaries.Remove(desktop));
            }
        }

        // In the Debug run mode the landing's fake load hands a mock Halo to the Halo home,
        // whose audio settings tab shows the mock's active mic and Bluetooth curves.
        [Theory]
        [InlineData("HaloX")]
        [InlineData("HaloP")]
        public async Task FakeLoadReachesTheHaloHomeWithItsMicAndBluetoothPresets(string button)
        {
            var before = Core.GlobalState.Instance.RunMode;
            Core.GlobalState.Instance.RunMode = Core.RUN_MODE.Debug;
            var resigned = DispatchProxy.Create<IViewModelResignedService, Navigation>();
            try
            {
                OnMain(() => new RecordedLanding(resigned).FakeLoadClickedCommand.Execute(button));
            }
            finally { Core.GlobalState.Instance.RunMode = before; }
            var product = (HaloProduct)(await ((Navigation)(object)resigned).Called("OnViewModelResigned").WaitAsync(ProductFixture.Timeout)).Arguments[0];
            // The home the app's resign service navigates to for it, started as its page is.
            HomeHaloViewModel home = product is HaloXProduct ? new HomeHaloXViewModel() : new HomeHaloPViewModel();
            await home.Start(product);
            OnMain(home.OnAppearing);
            var equalizer = home.EqualizerHaloVM;
            try
            {
                OnMain(() => equalizer.AudioPathClickedCommand.Execute("AUDIO_PATH_MIC"));
                // Leaving the game path's unsaved curve (a mock in NBAND mode) asks first.
                OnMain(() => (equalizer.CustomEqualizerAlertDialog as CustomAlertDialogManager)?.OkClickedCommand.Execute(null));
                Assert.Equal(product.ActiveMicAdvancedEQ.AllBands, Curve(equalizer));
                OnMain(() => equalizer.AudioPathClickedCommand.Execute("AUDIO_PATH_BLUETOOTH"));
                Assert.Equal(product.ActiveBluetoothAdvancedEQ.AllBands, Curve(equalizer));
            }
            finally
            {
                Leave(home);
                // Nothing unloads a mock; it would take the next tests' workflows of its model as its own.
                product.UnregisterWorkflowEventHandlers();
            }
        }

        // The header shows the headset's battery, its PC mode and firmware; the dashboard mirrors
        // the Halo X's chat boost and game/chat mix as the headset reports them.
        [Fact]
        public async Task HeaderAndDashboardShowWhatTheHeadsetReports()
        {
            var tx = SimulatedHalo.HaloXTX();
            tx.State.BatteryPercentage = 42;
            tx.State.ChatBoostEnabled = true;
            tx.State.GameChatMixLevel = 30;
            using var halo = await _fixture.Load<HaloXTXProduct>(tx);
            var home = await Home(halo.Product);
            Leave(home);

            var header = home.HeadsetDescriptionVM;
            Assert.Equal(halo.Product.BatteryInfo.PercentFull, header.BatteryPercent);
            Assert.NotEqual(0, header.BatteryPercent);
            Assert.True(header.IsConnected);
            Assert.Equal(DesktopLocalized.PCMode, header.TransmitterMode);
            Assert.Equal(halo.FirmwareVersion.ToString(), header.TxVersion);
            Assert.True(home.DashboardHaloVM.IsChatBoostEnabled);
            Assert.Equal(halo.Product.GameChatMixLevelSetting, home.DashboardHaloVM.GameAndChatMixLevel);
            Assert.NotEqual(0f, home.DashboardHaloVM.GameAndChatMixLevel);
        }

        // The header and dashboard on a Halo P with no firmware server (the fixture's): the running
        // version is kept, so the chat boost and game/chat mix are read, shown and written.
        [Fact]
        public async Task HaloPChatMixWithoutFirmwareServer()
        {
            var tx = SimulatedHalo.HaloPTX();
            tx.State.ChatBoostEnabled = true;
            tx.State.GameChatMixLevel = 30;
            using var halo = await _fixture.Load<HaloPTXProduct>(tx);
            var home = new HomeHaloPViewModel();
            await home.Start(halo.Product);
            OnMain(home.OnAppearing);
            Leave(home);

            Assert.Equal(tx.FirmwareVersion, halo.Product.FirmwareVersion);
            Assert.True(home.DashboardHaloVM.IsChatBoostEnabled);
            Assert.Equal(0.3f, home.DashboardHaloVM.GameAndChatMixLevel);
            await Apply(() => home.DashboardHaloVM.SliderGameChatMixValueChanged.Execute(0.7f));
            Assert.Equal(70, tx.State.GameChatMixLevel);
        }

        // The header's volume button mutes the Windows master volume (the headset's playback).
        [Fact]
        public async Task VolumeButtonMutesTheMasterVolume()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var header = new HeadsetDescriptionHaloXViewModel();
            // The host's master volume, made (as the app's first home screen makes it) with the headset plugged in.
            header.AudioMasterVolume = DependencyService.Get<IAudioMasterVolume>(DependencyFetchTarget.NewInstance);
            header.Start(halo.Product);

            header.VolumeClickedCommand.Execute(null);

            Assert.True(halo.Device<SimulatedHalo>().Audio.PlaybackMuted);
        }

        // The home footer's Twitch icon (the home's TwitchClickedCommand, as the
        // screen binds it) opens the Twitch page in the browser.
        [Fact]
        public async Task FooterTwitchIconOpensTheTwitchPage()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var home = await Home(halo.Product);
            var opened = FormsHost.OpenedUris.Count;

            OnMain(() => home.TwitchClickedCommand.Execute(null));
            Leave(home);

            Assert.Equal("www.twitch.tv", FormsHost.OpenedUris.Skip(opened).Single().Host);
        }

        // Dragging the header's volume slider sets the Windows master volume.
        [Fact]
        public async Task VolumeSliderSetsTheMasterVolume()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var home = await Home(halo.Product);
            // The host's master volume, made (as the app's first home screen makes it) with the headset plugged in.
            home.HeadsetDescriptionVM.AudioMasterVolume = DependencyService.Get<IAudioMasterVolume>(DependencyFetchTarget.NewInstance);
            try
            {
                var page = Page(home);
                OnMain(() =>
                {
                    var volume = DiagnosticsTests.Controls<VolumeControl>(page).Single();
                    DiagnosticsTests.Controls<Slider>(volume).Single().Value = 0.3;
                });
            }
            finally { Leave(home); }

            Assert.Equal(0.3f, home.HeadsetDescriptionVM.AudioMasterVolume.MasterVolumeLevel);
            Assert.Equal(0.3f, halo.Device<SimulatedHalo>().Audio.PlaybackVolume);
        }

        // The dashboard's game preset and advanced mode, superhuman hearing preset and switch, mic preset,
        // mic mute and noise gate threshold reach the headset.
        [Fact]
        public async Task DashboardPresetsAndMicReachTheHeadset()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var dashboard = Dashboard(halo.Product);
            var state = halo.Device<SimulatedHalo>().State;

            var game = Pick(dashboard.GamePresetsAction, halo.Product.GameBasicEQ);
            await Apply(() => dashboard.GamePresetsAction.FunctionMode = game);
            var shh = Pick(dashboard.SHHPresetsAction, halo.Product.SHHPreset);
            await Apply(() => dashboard.SHHPresetsAction.FunctionMode = shh);
            await Apply(() => dashboard.IsSHHEnabled = !state.SHHEnabled);
            var mic = Pick(dashboard.MicPresetsAction, halo.Product.MicBasicEQ);
            await Apply(() => dashboard.MicPresetsAction.FunctionMode = mic);
            await Apply(() => dashboard.IsMicMuteEnabled = true);
            await Apply(() => dashboard.SliderMicNoiseGateValueChanged.Execute(0.4f));
            await Apply(() => dashboard.IsBasicGameActive = false);

            Assert.Equal(game.Type, (byte)state.GameBasicPreset);
            Assert.Equal(shh.Type, (byte)state.SHHPreset);
            Assert.Equal(halo.Product.SHHEnabled, state.SHHEnabled);
            Assert.Equal(mic.Type, (byte)state.MicBasicPreset);
            Assert.True(state.MicMuteEnabled);
            Assert.Equal(40, state.MicNoiseGateThreshold);
            Assert.Equal(EQ_MODE.NBAND, state.GameEQMode);
        }

        // The customize tab's auto shut-off, tones slider and console-mode wheel reach the headset.
        [Fact]
        public async Task CustomizeShutOffTonesAndConsoleWheelReachTheHeadset()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var customize = new CustomizeHaloXViewModel
            {
                AutoShutOffPresetsAction = new HaloAutoShutOffPresetsActions(),
                ConsoleWheelPresetAction = new HaloConsoleWheelPresetActions(true),
            };
            customize.Start(halo.Product);
            var state = halo.Device<SimulatedHalo>().State;

            var shutOff = Pick(customize.AutoShutOffPresetsAction, (Core.ViewModel.HaloViewModel.Types.AUTO_SHUTOFF_TIME)halo.Product.AutoShutoffTime);
            await Apply(() => customize.AutoShutOffPresetsAction.FunctionMode = shutOff);
            await Apply(() => customize.SliderToneValueChanged.Execute(0.3f));
            var wheel = Pick(customize.ConsoleWheelPresetAction, halo.Product.ConsoleModeRemappableEncoderFunction);
            await Apply(() => customize.ConsoleWheelPresetAction.FunctionMode = wheel);

            Assert.Equal(shutOff.Type, state.AutoShutoffTime);
            Assert.Equal(3, state.TonesLevel); // step 3 of 10
            Assert.Equal((REMAPPABLE_ENCODER_FUNCTION)wheel.Type, state.RemappedConsoleModeEncoderFunction);
        }

        // The settings dialog's Update button opens the Halo X firmware update screen for the product.
        [Fact]
        public async Task SettingsUpdateOpensTheFirmwareUpdate()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var navigation = Navigation.Create();
            var home = new RecordedHome(navigation);
            await home.Start(halo.Product);
            try
            {
                OnMain(() => home.SettingsClickedCommand.Execute(null));
                OnMain(() => home.SettingDialogVM.UpdateClickedCommand.Execute(null));
            }
            finally { Leave(home); }

            var call = await Navigation.Of(navigation).Called("NavigateToAsync").WaitAsync(ProductFixture.Timeout);
            Assert.Equal(typeof(FirmwareUpdateHaloXViewModel), call.Method.GetGenericArguments()[0]);
            Assert.Same(halo.Product, call.Arguments[0]);
        }

        // The home lives as long as the app: started again over another Halo X, its settings dialog shows that one.
        [Fact]
        public async Task SettingsDialogOfTheHomeStartedAgainShowsTheNewHeadset()
        {
            var home = new HomeHaloXViewModel();
            using (var first = await _fixture.Load<HaloXTXProduct>("halox-tx"))
            {
                await home.Start(first.Product);
                OnMain(() => home.SettingsClickedCommand.Execute(null));
                OnMain(home.OnDisappearing);
            }
            var tx = SimulatedHalo.HaloXTX();
            tx.FirmwareVersion = new Core.Products.Version { Major = 1, Minor = 2, Release = 20 };
            using var second = await _fixture.Load<HaloXTXProduct>(tx);
            await home.Start(second.Product);
            try
            {
                OnMain(() => home.SettingsClickedCommand.Execute(null));
                Assert.Equal("1.2.20", home.SettingDialogVM.TxVersion);
            }
            finally { Leave(home); }
        }

        // The audio path buttons switch the tab's presets and curve to the mic path.
        [Fact]
        public async Task AudioPathButtonSwitchesToTheMicPresets()
        {
            var (tx, halo, home) = await EqualizerOnArena();
            var equalizer = home.EqualizerHaloVM;
            try
            {
                OnMain(() => equalizer.AudioPathClickedCommand.Execute("AUDIO_PATH_MIC"));
            }
            finally { await Close(home, halo); }

            Assert.Equal(AUDIO_PATH.MIC, equalizer.AudioPath);
            Assert.Equal(AUDIO_PATH.MIC, ((EqualizerHaloPresetsAction)equalizer.IEqualizerPresetsAction).AudioPath);
        }

        // On a factory headset (basic game EQ, nothing edited) the path switch asks
        // nothing and shows the mic path.
        [Fact]
        public async Task FactoryBasicPathSwitchesWithoutAsking()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var home = await Home(halo.Product);
            var equalizer = home.EqualizerHaloVM;
            try
            {
                OnMain(() => equalizer.AudioPathClickedCommand.Execute("AUDIO_PATH_MIC"));
                Assert.Null(equalizer.CustomEqualizerAlertDialog);
            }
            finally { await Close(home, halo); }
            Assert.Equal(AUDIO_PATH.MIC, equalizer.AudioPath);
        }

        // Moving a band previews it on the headset; Reset aborts the preview: the saved curve again, and
        // on a factory headset in BASIC mode the basic preset's curve again.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task BandEditPreviewsAndResetRestoresTheCurve(bool basic)
        {
            var (tx, halo, home) = basic ? await FactoryEqualizer() : await EqualizerOnArena();
            var equalizer = home.EqualizerHaloVM;
            var before = (byte[])tx.State.Game.ActiveValues.Clone();
            try
            {
                MoveBand(equalizer);
                await Until(() => tx.State.Game.ActiveValues[5] != before[5]);

                OnMain(() => equalizer.ResetPresetClickedCommand.Execute(null));
                await Until(() => tx.State.Game.ActiveValues[5] == before[5]);
            }
            finally { await Close(home, halo); }
            Assert.Equal(before, tx.State.Game.ActiveValues);
        }

        // Save writes the edited curve over the active saved preset on the headset.
        [Fact]
        public async Task SaveWritesTheEditOverTheSavedPreset()
        {
            var (tx, halo, home) = await EqualizerOnArena();
            var equalizer = home.EqualizerHaloVM;
            var arena = tx.State.Game.SavedPresets[2].Values[5];
            try
            {
                MoveBand(equalizer);
                await Until(() => tx.State.Game.ActiveValues[5] != arena);
                OnMain(() => equalizer.SaveNewPresetClickedCommand.Execute(null));
                await Until(() => tx.State.Game.SavedPresets[2].Values[5] != arena);
            }
            finally { await Close(home, halo); }
            Assert.Equal("Arena", tx.State.Game.SavedPresets[2].Name);
            Assert.Equal(tx.State.Game.ActiveValues[5], tx.State.Game.SavedPresets[2].Values[5]);
        }

        // Delete asks first; Yes removes the saved preset from the headset.
        [Fact]
        public async Task DeleteAsksAndRemovesTheSavedPreset()
        {
            var (tx, halo, home) = await EqualizerOnArena();
            var equalizer = home.EqualizerHaloVM;
            try
            {
                OnMain(() => equalizer.DeleteEQModeClickedCommand.Execute(null));
                var dialog = (CustomAlertDialogManager)equalizer.CustomEqualizerAlertDialog;
                Assert.True(dialog.IsAlertDialogVisible);
                Assert.False(tx.State.Game.SavedPresets[2].IsEmpty);

                OnMain(() => dialog.OkClickedCommand.Execute(null));
                await Until(() => tx.State.Game.SavedPresets[2].IsEmpty);
            }
            finally { await Close(home, halo); }
        }

        // Leaving the game path with an unsaved edit (of a saved preset, or of a basic one) asks first;
        // Yes switches to the mic path.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task UnsavedEditAsksBeforeSwitchingPath(bool basic)
        {
            var (tx, halo, home) = basic ? await FactoryEqualizer() : await EqualizerOnArena();
            var equalizer = home.EqualizerHaloVM;
            try
            {
                MoveBand(equalizer);
                await Until(() => halo.Product.CheckIfGameHasUnsavedPreset());
                OnMain(() => equalizer.AudioPathClickedCommand.Execute("AUDIO_PATH_MIC"));
                var dialog = (CustomAlertDialogManager)equalizer.CustomEqualizerAlertDialog;
                Assert.Equal(DesktopLocalized.UnsaveChangesTitle, dialog.HeaderTxt);
                Assert.Equal(AUDIO_PATH.GAME, equalizer.AudioPath);

                OnMain(() => dialog.OkClickedCommand.Execute(null));
            }
            finally { await Close(home, halo); }
            Assert.Equal(AUDIO_PATH.MIC, equalizer.AudioPath);
        }

        // The tab's mic test records the headset's microphone into the tab's temporary file, stops, and
        // plays the recording back (the control's buttons over the host's recorder).
        [Fact]
        public async Task MicTestRecordsAndPlaysBack()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var equalizer = new EqualizerHaloXViewModel { IEqualizerPresetsAction = new EqualizerHaloPresetsAction() };
            equalizer.Start(halo.Product);
            var recorder = (EchoRecorder)DependencyService.Get<IEchoRecorder>();
            File.Delete(equalizer.RecordingPathFile);
            RecordTestingMic mic = null;
            OnMain(() => mic = new RecordTestingMic { PathFile = equalizer.RecordingPathFile });

            OnMain(() => Tap(mic, "micButton"));
            Assert.Equal(AudioRecordState.Recording, recorder.RecordingState);
            OnMain(() => Tap(mic, "stopButton"));
            Assert.True(File.Exists(equalizer.RecordingPathFile));
            OnMain(() => Tap(mic, "playButton"));
            Assert.Equal(AudioPlaybackState.Playing, recorder.PlaybackState);
        }

        // An SVG image whose name matches no embedded picture paints a blank surface.
        [Fact]
        public void SvgImageOfAMissingPicturePaintsBlank()
        {
            var image = new Presentation.Desktop.View.Controls.Images.SvgImageControl { Source = "missing.svg" };
            var canvas = (SkiaSharp.Views.Forms.SKCanvasView)image.Content;

            OnMain(() => canvas.Layout(new Rectangle(0, 0, 20, 20)));

            Assert.NotNull(canvas.LastSnapshot);
        }

        // A tap on the control's named button, as Forms delivers it to the button's tap recognizers.
        static void Tap(Element control, string name)
        {
            var button = control.FindByName<Xamarin.Forms.View>(name);
            foreach (var tap in button.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                tap.SendTapped(button);
        }

        // The home screen over a Halo X whose saved slot 2 ("Arena") is picked on the audio settings tab.
        async Task<(SimulatedHalo, ProductFixture.Loaded<HaloXTXProduct>, HomeHaloXViewModel)> EqualizerOnArena()
        {
            var tx = SimulatedHalo.HaloXTX();
            tx.State.Game.SavedPresets[2] = new HaloNBandPreset("Arena", new byte[] { 60, 58, 56, 54, 52, 50, 48, 46, 44, 42 });
            var halo = await _fixture.Load<HaloXTXProduct>(tx);
            var home = await Home(halo.Product);
            var presets = (EqualizerHaloPresetsAction)home.EqualizerHaloVM.IEqualizerPresetsAction;
            await Apply(() => OnMain(() => presets.FunctionMode = presets.FunctionList.Single(option => option.Name == "Arena")), 2);
            return (tx, halo, home);
        }

        // A factory Halo X (the game path in BASIC mode on a basic preset) on the audio settings tab.
        async Task<(SimulatedHalo, ProductFixture.Loaded<HaloXTXProduct>, HomeHaloXViewModel)> FactoryEqualizer()
        {
            var tx = SimulatedHalo.HaloXTX();
            var halo = await _fixture.Load<HaloXTXProduct>(tx);
            return (tx, halo, await Home(halo.Product));
        }

        // Leaves the screen and pulls the headset out once no setting is being applied (one applied after
        // would fail on the pulled-out headset and hold up the next test's workflows).
        async Task Close(HomeHaloXViewModel home, IDisposable halo)
        {
            var manager = (WorkflowManager)_fixture.Workflows;
            var idle = DateTime.UtcNow;
            var deadline = idle + ProductFixture.Timeout;
            while (DateTime.UtcNow - idle < TimeSpan.FromSeconds(1.5) && DateTime.UtcNow < deadline)
            {
                if (manager.RunningWorkflow is ApplySettingWorkflow)
                    idle = DateTime.UtcNow;
                await Task.Delay(50);
            }
            Leave(home);
            halo.Dispose();
        }

        // The 1 kHz slider moved up by 4, as the slider's value binding and its changed command do.
        static void MoveBand(EqualizerHaloViewModel equalizer) => OnMain(() =>
        {
            equalizer.F1Band += 4;
            equalizer.OnF1BandChanged.Execute(equalizer.F1Band);
        });

        static async Task Until(Func<bool> condition)
        {
            var deadline = DateTime.UtcNow + ProductFixture.Timeout;
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < deadline, "timed out");
                await Task.Delay(50);
            }
        }

        static DashboardHaloXViewModel Dashboard(HaloXProduct product)
        {
            var dashboard = new DashboardHaloXViewModel
            {
                GamePresetsAction = new HaloGamePresetsActions(),
                SHHPresetsAction = new HaloSHHPresetsActions(),
                MicPresetsAction = new HaloMicPresetsActions(),
            };
            dashboard.Start(product);
            return dashboard;
        }

        // An entry of the drop-down other than the headset's current one.
        static Option<byte> Pick<T>(IModeListener<T> action, T current) where T : struct =>
            action.FunctionList.First(option => option.Type != Convert.ToByte(current));

        // The home's page, made under the desktop app's resources (AudioHubApp.xaml, without the rest of
        // the desktop app's start: the tests' app is the TB one).
        static Presentation.Desktop.View.Halo.HomeScreen Page(HomeHaloXViewModel home)
        {
            var desktop = DesktopResources();
            Presentation.Desktop.View.Halo.HomeScreen page = null;
            OnMain(() =>
            {
                page = new Presentation.Desktop.View.Halo.HomeScreen { BindingContext = home };
                Application.Current.Resources.MergedDictionaries.Remove(desktop);
            });
            return page;
        }

        static async Task<HomeHaloXViewModel> Home(HaloXProduct product)
        {
            var home = new HomeHaloXViewModel();
            await home.Start(product);
            OnMain(home.OnAppearing);
            return home;
        }



        // The ten bands the audio settings tab shows.
        static float?[] Curve(EqualizerHaloViewModel e) =>
            new float?[] { e.F31_5Band, e.F63Band, e.F125Band, e.F250Band, e.F500Band, e.F1Band, e.F2Band, e.F4Band, e.F8Band, e.F16Band };

        // The landing page with the app's resign (its navigation to the product's home) recorded instead of performed,
        // and with its own product manager where a test gives one.
        sealed class RecordedLanding : LandingViewModel
        {
            public RecordedLanding(IViewModelResignedService resigned, Core.Products.ProductManager.IProductManager products = null)
            {
                ViewModelResignedService = resigned;
                ProductManager = products ?? ProductManager;
            }
        }

        // The home screen with the app's navigation recorded instead of performed.
        sealed class RecordedHome : HomeHaloXViewModel
        {
            public RecordedHome(ICSNavigationService navigation) => CSNavigation = navigation;
        }

        public class Navigation : DispatchProxy
        {
            readonly List<(MethodInfo Method, object[] Arguments)> _calls = new List<(MethodInfo, object[])>();

            public static ICSNavigationService Create() => DispatchProxy.Create<ICSNavigationService, Navigation>();

            public static Navigation Of(ICSNavigationService proxy) => (Navigation)(object)proxy;

            public async Task<(MethodInfo Method, object[] Arguments)> Called(string name)
            {
                while (true)
                {
                    lock (_calls)
                        foreach (var call in _calls)
                            if (call.Method.Name == name)
                                return call;
                    await Task.Delay(50);
                }
            }

            protected override object Invoke(MethodInfo method, object[] args)
            {
                lock (_calls)
                    _calls.Add((method, args));
                return method.ReturnType == typeof(Task) ? Task.CompletedTask : null;
            }
        }

        // Makes the change and waits until the apply workflows it starts have succeeded.
        async Task Apply(Action change, int workflows = 1)
        {
            var outcomes = _fixture.Outcomes<ApplySettingWorkflow>(workflows);
            change();
            Assert.All(await outcomes, Assert.Null);
        }
    }
}
