// The TB app's screens over simulated headsets, as the app joins them: the landing page
// resigns to the product's home (TB ViewModelResignedManager), a tap on a home dot page navigates
// (MobileTBInitializer's mappings and registrations) and the screen's command reaches the headset.
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using RENNONOR.Core.Products;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products.S700v1;
using RENNONOR.Core.Products.S700v1.Workflows;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Core.Products.S700v2.Quick7MPP;
using RENNONOR.Core.Products.S700v2.Quick7MXP;
using RENNONOR.Core.Products.S700v2.Workflows;
using RENNONOR.Core.Products.S700v2.Workflows.Quick7MPP;
using RENNONOR.Core.Products.Viper;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Core.Products.Halo.HaloX;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using static RENNONOR.Core.ViewModel.HaloViewModel.Types;
using HaloApply = RENNONOR.Core.Products.Halo.Workflows.ApplySettingWorkflow;
using RENNONOR.Core.Storage;
using static RENNONOR.Core.Products.S700v2.IOMessages.DIAG.Constants;
using ViperApply = RENNONOR.Core.Products.Viper.Workflows.ApplySettingWorkflow;
using RENNONOR.Host.Platform;
using RENNONOR.Host.Platform.Devices;
using RENNONOR.Presentation.Mobile.TB.Services.Resign;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomGamePresetViewModel.S700v2;
using RENNONOR.Presentation.Mobile.TB.ViewModel.GamePresetViewModel.S700v1;
using RENNONOR.Presentation.Mobile.TB.ViewModel.GamePresetViewModel.S700v2;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v1;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v2;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v2.Quick7MPP;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.GamePresetViewModel.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomGamePresetViewModel.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Dynamic.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.LedColor.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomColorPreset.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.LedModePreset.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.StreamPreset.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomStreamPreset.Viper;
using Utilities = RENNONOR.Presentation.Mobile.TB.ViewModel.Utilities.Utilities;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Halo;
using RENNONOR.Presentation.Mobile.TB.ViewModel.SuperHumanHearingPresetViewModel.Halo;
using RENNONOR.Presentation.Mobile.TB.ViewModel.AutoShutOffViewModel.Halo;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HeadphoneWheelViewModel.Halo.HaloX;
using RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.Halo.HaloP;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomGamePresetViewModel.Halo;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomMicPreset.Halo;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomBluetoothPresetViewModel.Halo;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomPresetViewModel.Halo;
using RENNONOR.Presentation.Mobile.View.Dialogs;
using RENNONOR.Presentation.Mobile.ViewModel.Dialogs;
using Rg.Plugins.Popup.Services;
using RENNONOR.Presentation.Mobile.TB.View.Controls.Sliders;
using RENNONOR.Presentation.Mobile.TB.View.Halo.Controls.EqualizerSlider;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;
using RENNONOR.Presentation.Mobile.ViewModel.HomeViewModel;
using RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.S700v2.Quick7MPP;
using RENNONOR.Presentation.Mobile.ViewModel;
using RENNONOR.Tests.Support;
using Xamarin.Forms;
using Xunit;

namespace RENNONOR.Tests
{
    [Collection(ProductCollection.Name)]
    public class TBScreenTests
    {
        readonly ProductFixture _fixture;

        public TBScreenTests(ProductFixture fixture) => _fixture = fixture;

        // A quick second tap on a home row, before its screen covers the home: the screen is pushed
        // again as a page of its own (the one shown cannot be pushed twice), and Back leaves each.
        [Fact]
        public async Task ViperHomeRowTappedTwiceShowsItsScreenWithoutACrash()
        {
            using var s = await Viper<ViperXProduct>("viper-x");
            var home = (HomeViperViewModel)Top();
            FormsHost.MainThread.Invoke(() =>
            {
                home.GamePresetClickedCommand.Execute(null);
                home.GamePresetClickedCommand.Execute(null);
            });
            var presets = Assert.IsType<GamePresetViperMobileViewModel>(Top());
            var stack = OnMain(() => Application.Current.MainPage.Navigation.NavigationStack.ToList());
            Assert.Equal(3, stack.Distinct().Count());
            Tap(presets.BackClickedCommand);
            Assert.Same(home, Tap(((GamePresetViperMobileViewModel)Top()).BackClickedCommand));
        }

        // The view model of the page on top, after the main thread has run what was queued.
        static object Top()
        {
            FormsHost.WaitForIdle();
            object vm = null;
            FormsHost.MainThread.Invoke(() => vm = Application.Current.MainPage.Navigation.NavigationStack.Last().BindingContext);
            return vm;
        }

        // What the landing page does once the product is loaded: the app's resign service shows its home.
        static T Home<T>(Product product)
        {
            new ViewModelResignedManager().OnViewModelResigned(product, null, null);
            return Assert.IsType<T>(Top());
        }

        // Read on the main thread once it has run what was queued (the screens' lists change there).
        internal static T OnMain<T>(Func<T> read)
        {
            FormsHost.WaitForIdle();
            T value = default;
            FormsHost.MainThread.Invoke(() => value = read());
            return value;
        }

        // A tap: the command runs on the main thread; returns the view model then on top.
        static object Tap(ICommand command, object parameter = null)
        {
            FormsHost.MainThread.Invoke(() => command.Execute(parameter));
            return Top();
        }

        // The change starts count apply workflows of that type, and each of them finishes.
        async Task Reaches<TWorkflow>(Action change, int count = 1) where TWorkflow : Core.Products.Workflows.Workflow
        {
            var outcomes = _fixture.Outcomes<TWorkflow>(count);
            change();
            Assert.All(await outcomes, Assert.Null);
        }

        // On the phone, the Bluetooth permission denied for good, the landing's
        // Open settings; back in the foreground still denied, the error stays; granted there, the landing's
        // discovery starts, finds the headset (switched on) and loads it: its home shows.
        [Fact]
        public async Task PermissionGrantedInTheSettingsLoadsTheHeadsetOnReturn()
        {
            var permissions = (PermissionsManager)DependencyService.Get<Core.Services.DevicePermissions.IPermissionsManagerService>();
            (permissions.Status, permissions.Answer) = (null, Core.Services.DevicePermissions.SL_PERMISSION_TYPE.PermanentlyDenied);
            using var s = await _fixture.Load<S700v2PProduct>("s700v2-p");
            var headset = s.Devices.Single();
            headset.Unplug();
            FormsHost.Init(Device.Android);
            try
            {
                Tap(new Command(async () => await RENNONORLocator.Instance.Resolve<Presentation.Mobile.Services.Navigation.IMobileNavigationService>()
                    .SetNewNavigationPageAsync<Presentation.Mobile.ViewModel.LandingViewModel.LandingViewModel>()));
                // The landing (one for the app) explains the prompt once; an earlier test may have answered it.
                if (OnMain(() => PopupNavigation.Instance.PopupStack.OfType<AlertSwitchDialog>().Any()))
                    Answer();
                var landing = await DiagnosticsTests.Shown<Presentation.Mobile.View.Landing.LandingPage>();
                var openSettings = Descendants(landing).OfType<Button>().Single(b => b.Text == Presentation.Mobile.Localization.Localized.OpenSettings);

                foreach (var granted in new[] { false, true })
                {
                    Assert.True(OnMain(() => openSettings.IsVisible));
                    Tap(openSettings.Command);
                    HostLifecycle.MoveToBackground();
                    permissions.Status = granted ? Core.Services.DevicePermissions.SL_PERMISSION_TYPE.Granted : permissions.Status;
                    HostLifecycle.MoveToForeground();
                }
                await Until(() => _fixture.Devices.IsDiscovering);
                headset.Plug();
                await Shows<HomeS700v2PMobileViewModel>();
            }
            finally
            {
                FormsHost.Init(Device.WPF);
            }
        }

        // S700v1 (items 32-36)

        [Fact]
        public async Task S700v1GamePresetPickReachesTheHeadsetAndShowsOnHome()
        {
            using var s = await _fixture.Load<S700v1XProduct>("s700v1-x");
            var home = Home<HomeS700v1XMobileViewModel>(s.Product);
            var presets = Assert.IsType<GamePresetS700v1MobileViewModel>(Tap(home.GamePresetClickedCommand));

            await Reaches<ApplyS700v1SettingWorkflow>(() => Tap(presets.PresetClickedCommand, presets.PresetModeList.Single(o => o.Type == AUDIO_PRESET_MODE.VOCAL_BOOST)));
            Assert.Equal(AUDIO_PRESET_MODE.VOCAL_BOOST, s.Device<SimulatedS700v1>().State.GamePresetMode);
            Assert.Same(home, Tap(presets.BackClickedCommand));
            Assert.Equal(Presentation.Mobile.ViewModel.Utilities.Utilities.LocalizedName(AUDIO_PRESET_MODE.VOCAL_BOOST), home.GamePresetName);
        }

        [Fact]
        public async Task S700v1PSurroundPresetPickReachesTheHeadset()
        {
            using var s = await _fixture.Load<S700v1PProduct>("s700v1-p");
            var home = Home<HomeS700v1PMobileViewModel>(s.Product);
            var surround = Assert.IsType<SurroundPresetS700v1MobileViewModel>(Tap(home.SurroundPresetClickedCommand));

            await Reaches<ApplyS700v1SettingWorkflow>(() => Tap(surround.PresetClickedCommand, surround.PresetModeList.Single(o => o.Type == SURROUND_PRESET_MODE.MUSIC)));
            Assert.Equal(SURROUND_PRESET_MODE.MUSIC, s.Device<SimulatedS700v1>().State.SurroundPresetMode);
        }

        // The switches and sliders of the dot pages (bound two-way to the home view model); a row named
        // by its title goes through the dot page's control.
        [Theory]
        [InlineData(nameof(HomeS700v1ViewModel.IsChatBoostEnabled), true)]
        [InlineData(nameof(HomeS700v1ViewModel.IsSHHEnabled), true)]
        [InlineData(nameof(HomeS700v1ViewModel.IsMicNoiseGateEnabled), true)]
        [InlineData(nameof(HomeS700v1ViewModel.MicMonitorLevel), 0.3f, nameof(Localized.MicMonitor))]
        [InlineData(nameof(HomeS700v1ViewModel.TonesLevel), 0.2f, nameof(Localized.TonesLevel))]
        [InlineData(nameof(HomeS700v1ViewModel.VoicePromptsLevel), 1f, nameof(Localized.VoicePromptsLevel))]
        public async Task S700v1DotPageSettingReachesTheHeadset(string property, object value, string row = null)
        {
            using var s = await _fixture.Load<S700v1PProduct>("s700v1-p");
            var home = Home<HomeS700v1PMobileViewModel>(s.Product);
            await Reaches<ApplyS700v1SettingWorkflow>(() => Move(home, property, value, row));
            var state = s.Device<SimulatedS700v1>().State;
            object expected = property switch
            {
                nameof(home.IsChatBoostEnabled) => state.ChatBoostEnabled,
                nameof(home.IsSHHEnabled) => state.SHHEnabled,
                nameof(home.IsMicNoiseGateEnabled) => state.MicNoiseGateEnabled,
                nameof(home.MicMonitorLevel) => state.MicMonitorLevel == 3,
                nameof(home.TonesLevel) => state.TonesLevel == 2,
                _ => state.VoicePromptsLevel == 7,
            };
            Assert.Equal(true, expected);
        }

        // S700v2 and Quick7 (items 37-42)

        [Fact]
        public async Task S700v2GamePresetPickReachesTheHeadset()
        {
            using var s = await _fixture.Load<S700v2PProduct>("s700v2-p");
            var home = Home<HomeS700v2PMobileViewModel>(s.Product);
            var presets = Assert.IsType<GamePresetS700v2MobileViewModel>(Tap(home.GamePresetClickedCommand));

            var fps = presets.PresetModeList.Single(o => o.Type == GAME_PRESET_MODE.FPS);
            await Reaches<Apply700v2SettingWorkflow>(() => Tap(presets.PresetClickedCommand, fps));
            Assert.Equal(GAME_PRESET_MODE.FPS, s.Device<SimulatedS700v2>().State.GamePresetMode);
        }

        // The headset unplugged on its home: the landing page shows
        // and the connect status is DEVICE_LOST.
        [Fact]
        public async Task UnpluggedOnItsHomeTheLandingShowsTheDeviceLost()
        {
            using var s = await LoadS700v2("s700v2-p");
            Assert.IsType<HomeS700v2PMobileViewModel>(Top());

            s.Device<SimulatedS700v2>().Unplug();

            await LandingShowsTheDeviceLost();
        }

        // The same after a settings screen (the button screen, from the home's row) was opened
        // and left with Back.
        [Fact]
        public async Task UnpluggedAfterASettingsScreenWasLeftTheLandingShowsTheDeviceLost()
        {
            using var s = await LoadS700v2("s700v2-p");
            var home = (HomeS700v2ViewModel)Top();
            dynamic mode = Tap(home.ModeClickedCommand);
            Assert.Same(home, Tap(mode.BackClickedCommand));

            s.Device<SimulatedS700v2>().Unplug();

            await LandingShowsTheDeviceLost();
        }

        // The same while a screen that is not a product screen (the Halo's new game preset editor) shows.
        [Fact]
        public async Task UnpluggedOnAHaloPresetEditorTheLandingShowsTheDeviceLost()
        {
            using var s = await Halo<HaloXRXProduct>("halox-rx");
            var home = (HomeHaloMobileViewModel)Top();
            Tap(home.AddGamePresetClickedCommand);
            await Shows<CustomGamePresetHaloMobileViewModel>();

            s.Device<SimulatedHalo>().Unplug();

            await LandingShowsTheDeviceLost();
        }

        async Task LandingShowsTheDeviceLost()
        {
            await Shows<Presentation.Mobile.ViewModel.LandingViewModel.LandingViewModel>();
            Assert.Equal(Core.Services.ConnectStatus.IConnectStatusService.AppConnectStatus.DEVICE_LOST,
                RENNONORLocator.Instance.Resolve<Core.Services.ConnectStatus.IConnectStatusService>().ConnectedStatus);
            // The landing's explanation before the Bluetooth permission prompt, unless it was granted before.
            if (!DependencyService.Get<Core.Services.DevicePermissions.IPermissionsManagerService>().ArePermissionsAccepted())
            {
                await Until(() => OnMain(() => PopupNavigation.Instance.PopupStack.OfType<AlertSwitchDialog>().Any()));
                Answer();
            }
        }

        // Editing the custom preset: the sliders preview it, Save stores it on the headset.
        [Fact]
        public async Task S700v2CustomPresetEditedAndSavedIsStoredOnTheHeadset()
        {
            using var s = await _fixture.Load<S700v2XProduct>("s700v2-x");
            var home = Home<HomeS700v2XMobileViewModel>(s.Product);
            var presets = Assert.IsType<GamePresetS700v2MobileViewModel>(Tap(home.GamePresetClickedCommand));
            var custom = Assert.IsType<CustomGamePresetS700v2MobileViewModel>(Tap(presets.PresetEditedCommand, presets.PresetModeList.Last()));

            await Reaches<Apply700v2SettingWorkflow>(() => Set(custom, nameof(custom.GameBassBoostValue), 0.75f));
            Assert.Equal(3, s.Device<SimulatedS700v2>().State.PreviewCustomEQ.Low);
            // Saved a moment later (within a second of the preview the product would queue the store,
            // and the play replaces a queued setting of its type): stored, then played.
            await Task.Delay(1100);
            await Reaches<Apply700v2SettingWorkflow>(() => Tap(custom.SaveClickedCommand), 2);
            Assert.Equal(3, s.Device<SimulatedS700v2>().State.StoredCustomEQ.Low);
            Assert.Equal(GAME_PRESET_MODE.CUSTOM, s.Device<SimulatedS700v2>().State.GamePresetMode);
            Assert.Same(presets, Top());
        }

        [Theory]
        [InlineData("s700v2-x")]
        [InlineData("s700v2-p")]
        [InlineData("quick7-mxp")]
        public async Task ButtonFunctionPickReachesTheHeadset(string device)
        {
            using var s = await LoadS700v2(device);
            var home = (HomeS700v2ViewModel)Top();
            dynamic mode = Tap(home.ModeClickedCommand);

            var pick = ((System.Collections.Generic.IEnumerable<Option<S700V2_REMAPPABLE_BUTTON_FUNCTION>>)mode.PresetModeList).Last();
            await Reaches<Apply700v2SettingWorkflow>(() => Tap(mode.PresetClickedCommand, pick));
            Assert.Equal((byte)pick.Type, s.Device<SimulatedS700v2>().State.ButtonFunctions[0]);
        }

        [Theory]
        [InlineData("s700v2-x")]
        [InlineData("s700v2-p")]
        [InlineData("quick7-mxp")]
        public async Task WheelFunctionPickReachesTheHeadset(string device)
        {
            using var s = await LoadS700v2(device);
            var home = (HomeS700v2ViewModel)Top();
            dynamic wheel = Tap(home.WheelClickedCommand);

            var pick = ((System.Collections.Generic.IEnumerable<Option<S700V2_REMAPPABLE_ENCODER_FUNCTION>>)wheel.PresetModeList).Last();
            await Reaches<Apply700v2SettingWorkflow>(() => Tap(wheel.PresetClickedCommand, pick));
            Assert.Equal((byte)pick.Type, s.Device<SimulatedS700v2>().State.EncoderFunctions[0]);
        }

        // The MPP keeps a button and a wheel function per transmitter mode: the console tab writes the console slot.
        [Fact]
        public async Task Quick7MPPConsoleTabPicksReachTheConsoleSlots()
        {
            using var s = await _fixture.Load<QuikMPPRXProduct>("quick7-mpp");
            var home = Home<HomeQuick7MPPViewModel>(s.Product);
            var mode = Assert.IsType<ModeQuick7MPPMobileViewModel>(Tap(home.ModeClickedCommand));
            Tap(mode.ConsoleClickedCommand);

            var pick = mode.PresetModeList.Single(o => o.Type == S700V2_REMAPPABLE_BUTTON_FUNCTION.DPAD_TO_AD);
            await Reaches<ApplyMPPSettingWorkflow>(() => Tap(mode.PresetClickedCommand, pick));
            Assert.Equal((byte)MPP_REMAPPABLE_BUTTON_FUNCTION.DPAD_TO_AD, s.Device<SimulatedS700v2>().State.ButtonFunctions[2]);
        }

        // The home and the wheel and button screens name each listed function that has a localized string.
        [Fact]
        public async Task S700v2PAndQuick7MPPFunctionsAreNamed()
        {
            static string Row(dynamic screen, object type) => ((System.Collections.Generic.IEnumerable<dynamic>)screen.PresetModeList).Single(o => o.Type.Equals(type)).Name;
            using (var s = await _fixture.Load<S700v2PProduct>("s700v2-p"))
            {
                var home = Home<HomeS700v2PMobileViewModel>(s.Product);
                Assert.Equal(Presentation.Mobile.Localization.Localized.MasterVolume, OnMain(() => home.HeadphoneWheelName));
                dynamic wheel = Tap(home.WheelClickedCommand);
                Assert.Equal(Presentation.Mobile.Localization.Localized.MasterVolume, Row(wheel, S700V2_REMAPPABLE_ENCODER_FUNCTION.MASTER_VOLUME));
                Assert.Equal(Core.Localization.Localized.ChatBoostVolume, Row(wheel, S700V2_REMAPPABLE_ENCODER_FUNCTION.CHAT_BOOST_LEVEL));
                Tap(wheel.BackClickedCommand);
                Assert.Equal(Presentation.Mobile.TB.TB_Localization.Localized.MicMonitor, Row(Tap(home.ModeClickedCommand), S700V2_REMAPPABLE_BUTTON_FUNCTION.MIC_MONITOR_ENABLED_TOGGLE));
            }
            using (var s = await _fixture.Load<QuikMPPRXProduct>("quick7-mpp"))
            {
                var home = Home<HomeQuick7MPPViewModel>(s.Product);
                dynamic wheel = Tap(home.WheelClickedCommand);
                Assert.Equal(Presentation.Mobile.Localization.Localized.ChatVolume, Row(wheel, S700V2_REMAPPABLE_ENCODER_FUNCTION.ChatVolume));
                await Reaches<ApplyMPPSettingWorkflow>(() => Tap(wheel.PresetClickedCommand, wheel.PresetModeList[2]));
                Tap(wheel.BackClickedCommand);
                Assert.Equal(Presentation.Mobile.Localization.Localized.ChatVolume, OnMain(() => home.HeadphoneWheelName));
            }
        }

        [Theory]
        [InlineData(nameof(HomeS700v2ViewModel.IsChatBoostEnabled), true)]
        [InlineData(nameof(HomeS700v2ViewModel.IsSHHEnabled), true, nameof(Localized.SuperhumanHearing))]
        [InlineData(nameof(HomeS700v2ViewModel.SHHLevel), 0.8f)]
        [InlineData(nameof(HomeS700v2ViewModel.IsMicMonitorEnabled), false, nameof(Localized.MicMonitor))]
        [InlineData(nameof(HomeS700v2ViewModel.MicMonitorLevel), 0.25f, nameof(Localized.MicMonitor))]
        [InlineData(nameof(HomeS700v2ViewModel.IsMicNoiseGateEnabled), true)]
        [InlineData(nameof(HomeS700v2ViewModel.TonesLevel), 1f, nameof(Localized.TonesLevel))]
        [InlineData(nameof(HomeS700v2ViewModel.VoicePromptsLevel), 1f, nameof(Localized.VoicePromptsLevel))]
        public async Task S700v2DotPageSettingReachesTheHeadset(string property, object value, string row = null)
        {
            using var s = await _fixture.Load<S700v2XProduct>("s700v2-x");
            var home = Home<HomeS700v2XMobileViewModel>(s.Product);
            await Reaches<Apply700v2SettingWorkflow>(() => Move(home, property, value, row));
            var state = s.Device<SimulatedS700v2>().State;
            object expected = property switch
            {
                nameof(home.IsChatBoostEnabled) => state.ChatBoostEnabled,
                nameof(home.IsSHHEnabled) => state.SHHEnabled,
                nameof(home.SHHLevel) => state.SHHLevel == 80,
                nameof(home.IsMicMonitorEnabled) => !state.MicMonitorEnabled,
                nameof(home.MicMonitorLevel) => state.MicMonitorLevel == 4,
                nameof(home.IsMicNoiseGateEnabled) => state.MicNoiseGateEnabled,
                nameof(home.TonesLevel) => state.TonesLevel == 0,
                _ => state.VoicePromptsLevel == 0,
            };
            Assert.Equal(true, expected);
        }

        // Viper X/P (items 43-52)

        // A fresh amp, no saved custom EQs or colours, its home shown.
        async Task<ProductFixture.Loaded<T>> Viper<T>(string device) where T : ViperProduct, new()
        {
            foreach (var key in new[] { "ViperGameCustomEQs", "ViperStreamCustomEQs", "ViperLEDColors" })
                Xamarin.Essentials.Preferences.Remove(key);
            var s = await _fixture.Load<T>(device);
            new ViewModelResignedManager().OnViewModelResigned(s.Product, null, null);
            Assert.IsAssignableFrom<HomeViperViewModel>(Top());
            return s;
        }

        [Fact]
        public async Task ViperGamePresetPickReachesTheAmp()
        {
            using var s = await Viper<ViperXProduct>("viper-x");
            var presets = Assert.IsType<GamePresetViperMobileViewModel>(Tap(((HomeViperViewModel)Top()).GamePresetClickedCommand));

            // The standard presets are listed by name.
            await Reaches<ViperApply>(() => Tap(presets.PresetClickedCommand, presets.PresetModeList.Single(o => o.Name == Presentation.Mobile.TB.TB_Localization.Localized.Game)));
            Assert.Equal(AUDIO_PRESET_MODE.GAME, s.Device<SimulatedViper>().State.Game.Mode);
        }

        // New preset: the sliders preview, the name and Save store it on the amp and list it.
        [Fact]
        public async Task ViperCustomGamePresetIsSavedOnTheAmpAndListed()
        {
            using var s = await Viper<ViperXProduct>("viper-x");
            var presets = Assert.IsType<GamePresetViperMobileViewModel>(Tap(((HomeViperViewModel)Top()).GamePresetClickedCommand));
            var custom = Assert.IsType<CustomGamePresetViperMobileViewModel>(Tap(presets.NewPresetCommand));

            await Reaches<ViperApply>(() => Set(custom, nameof(custom.BassValue), 0.25f));
            Set(custom, nameof(custom.EQName), "Night");
            await Task.Delay(1100);
            await Reaches<ViperApply>(() => Tap(custom.SaveClickedCommand));
            var amp = s.Device<SimulatedViper>().State.Game;
            Assert.Equal(16, amp.CustomEQ.Low);
            Assert.Same(presets, Top());
            Assert.True(presets.PresetModeList.Single(o => o.Name == "Night").IsSelected);
        }

        [Fact]
        public async Task ViperPSurroundPresetPickReachesTheAmp()
        {
            using var s = await Viper<ViperPProduct>("viper-p");
            var home = Assert.IsType<HomeViperPMobileViewModel>(Top());
            var surround = Assert.IsType<SurroundPresetViperMobileViewModel>(Tap(home.SurroundPresetClickedCommand));

            await Reaches<ViperApply>(() => Tap(surround.PresetClickedCommand, surround.PresetModeList.Single(o => o.Type == SURROUND_PRESET_MODE.MOVIE)));
            Assert.Equal(SURROUND_PRESET_MODE.MOVIE, s.Device<SimulatedViper>().State.SurroundPresetMode);
            Tap(surround.BackClickedCommand);
            Assert.Equal(Utilities.LocalizedName(SURROUND_PRESET_MODE.MOVIE), home.SurroundModeName);
        }

        // Dot 2's four dynamic screens each show the game/chat mix, which reaches the amp.
        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        public async Task ViperDynamicScreenMixReachesTheAmp(int n)
        {
            using var s = await Viper<ViperXProduct>("viper-x");
            var home = (HomeViperViewModel)Top();
            var command = (ICommand)home.GetType().GetProperty($"Dynamic{n}ClickedCommand").GetValue(home);
            var dynamic = Assert.IsAssignableFrom<DynamicViperMobileViewModel>(Tap(command));

            await Reaches<ViperApply>(() => Set(dynamic, nameof(dynamic.GameChatMix), 0.3f));
            Assert.Equal(30, s.Device<SimulatedViper>().State.GameChatMix);
        }

        [Fact]
        public async Task ViperLEDColourPickReachesTheAmp()
        {
            using var s = await Viper<ViperXProduct>("viper-x");
            var colours = Assert.IsType<LedColorViperMobileViewModel>(Tap(((HomeViperViewModel)Top()).LEDColorClickedCommand));

            var pick = colours.PresetModeList.Last(o => !o.IsTitle && !o.IsSelected);
            await Reaches<ViperApply>(() => Tap(colours.PresetClickedCommand, pick));
            Assert.Equal((byte)Math.Round(pick.Type.R * 255), s.Device<SimulatedViper>().State.LEDColor.R);
        }

        // New colour: the picker previews it, the name and Save store it on the amp.
        [Fact]
        public async Task ViperCustomLEDColourIsSavedOnTheAmp()
        {
            using var s = await Viper<ViperPProduct>("viper-p");
            var colours = Assert.IsType<LedColorViperMobileViewModel>(Tap(((HomeViperViewModel)Top()).LEDColorClickedCommand));
            var custom = Assert.IsType<CustomColorPresetViperMobileViewModel>(Tap(colours.NewPresetCommand));

            await Reaches<ViperApply>(() => FormsHost.MainThread.Invoke(() => custom.OnLEDColorChanged(Color.FromRgb(0, 255, 0))));
            Set(custom, nameof(custom.LEDColorName), "Green");
            await Task.Delay(1100);
            await Reaches<ViperApply>(() => Tap(custom.SaveClickedCommand));
            var amp = s.Device<SimulatedViper>().State.LEDColor;
            Assert.Equal((0, 255, 0), (amp.R, amp.G, amp.B));
            Assert.Contains(amp.NameKey, s.Device<SimulatedViper>().State.SavedLEDColors.Keys);
            Assert.Contains(colours.PresetModeList, o => o.Name == "Green");
        }

        [Fact]
        public async Task ViperLEDModePickReachesTheAmp()
        {
            using var s = await Viper<ViperXProduct>("viper-x");
            var modes = Assert.IsType<LedModePresetViperMobileViewModel>(Tap(((HomeViperViewModel)Top()).LEDModeClickedCommand));

            await Reaches<ViperApply>(() => Tap(modes.PresetClickedCommand, modes.PresetModeList.Single(o => o.Type == LED_MODE.AUDIO_METER)));
            Assert.Equal(LED_MODE.AUDIO_METERING, s.Device<SimulatedViper>().State.LEDMode);
        }

        [Fact]
        public async Task ViperStreamPresetPickReachesTheAmp()
        {
            using var s = await Viper<ViperXProduct>("viper-x");
            var presets = Assert.IsType<StreamPresetViperMobileViewModel>(Tap(((HomeViperViewModel)Top()).StreamPresetClickedCommand));

            await Reaches<ViperApply>(() => Tap(presets.PresetClickedCommand, presets.PresetModeList.First(o => o.Type == AUDIO_PRESET_MODE.MUSIC && !o.IsTitle)));
            Assert.Equal(AUDIO_PRESET_MODE.MUSIC, s.Device<SimulatedViper>().State.Stream.Mode);
        }

        [Fact]
        public async Task ViperCustomStreamPresetIsSavedOnTheAmp()
        {
            using var s = await Viper<ViperXProduct>("viper-x");
            var presets = Assert.IsType<StreamPresetViperMobileViewModel>(Tap(((HomeViperViewModel)Top()).StreamPresetClickedCommand));
            var custom = Assert.IsType<CustomStreamPresetViperMobileViewModel>(Tap(presets.NewPresetCommand));

            await Reaches<ViperApply>(() => Set(custom, nameof(custom.TrebleValue), 1f));
            Set(custom, nameof(custom.EQName), "Voice");
            await Task.Delay(1100);
            await Reaches<ViperApply>(() => Tap(custom.SaveClickedCommand));
            Assert.Equal(64, s.Device<SimulatedViper>().State.Stream.CustomEQ.High);
            Assert.Contains(presets.PresetModeList, o => o.Name == "Voice");
        }

        // Dot 4's configuration switch flips the amp between its PC and console modes.
        [Fact]
        public async Task ViperConfigurationSwitchReachesTheAmp()
        {
            using var s = await Viper<ViperPProduct>("viper-p");
            var home = (HomeViperViewModel)Top();
            var before = s.Device<SimulatedViper>().State.MCUMode;

            await Reaches<Core.Products.Viper.Workflows.ApplyMCUModeWorkflow>(() => Tap(home.MCUModeClickedCommand));
            var after = s.Device<SimulatedViper>().State.MCUMode;
            Assert.NotEqual(before, after);
            Assert.Equal(after == MCU_MODE.VIPERP_PS4, home.IsMCUModeConsole);
        }

        [Theory]
        [InlineData(nameof(HomeViperViewModel.IsChatBoostEnabled), true)]
        [InlineData(nameof(HomeViperViewModel.IsSuperhumanHearingEnabled), true)]
        [InlineData(nameof(HomeViperViewModel.IsMicNoiseGateEnabled), true)]
        [InlineData(nameof(HomeViperViewModel.MicMonitorLevel), 0.9f, nameof(Localized.MicMonitor))]
        [InlineData(nameof(HomeViperViewModel.TonesLevel), 0.2f, nameof(Localized.TonesLevel))]
        [InlineData(nameof(HomeViperViewModel.VoicePromptsLevel), 1f, nameof(Localized.VoicePromptsLevel))]
        [InlineData(nameof(HomeViperViewModel.StreamOutGameLevel), 0.25f, nameof(Localized.StreamOutGameLevel))]
        [InlineData(nameof(HomeViperViewModel.LEDBrightness), 1f, nameof(Localized.LEDBrightness))]
        public async Task ViperDotPageSettingReachesTheAmp(string property, object value, string row = null)
        {
            using var s = await Viper<ViperPProduct>("viper-p");
            await Reaches<ViperApply>(() => Move((BaseHomeViewModel)Top(), property, value, row));
            var amp = s.Device<SimulatedViper>().State;
            object expected = property switch
            {
                nameof(HomeViperViewModel.IsChatBoostEnabled) => amp.ChatBoostEnabled,
                nameof(HomeViperViewModel.IsSuperhumanHearingEnabled) => amp.SHHEnabled,
                nameof(HomeViperViewModel.IsMicNoiseGateEnabled) => amp.MicNoiseGateEnabled,
                nameof(HomeViperViewModel.MicMonitorLevel) => amp.MicMonitorLevel == 9,
                nameof(HomeViperViewModel.TonesLevel) => amp.TonesLevel == 2,
                nameof(HomeViperViewModel.VoicePromptsLevel) => amp.VoicePromptsLevel == 7,
                nameof(HomeViperViewModel.StreamOutGameLevel) => amp.StreamOutGameLevel == 4,
                _ => amp.LEDBrightness == 15,
            };
            Assert.Equal(true, expected);
        }

        // Halo X/P (items 53-67)

        // The home shown, and its sliders settled (each reports its value 300 ms after it moved).
        async Task<ProductFixture.Loaded<T>> Halo<T>(SimulatedDevice device) where T : Product, new()
        {
            var s = await _fixture.Load<T>(device);
            new ViewModelResignedManager().OnViewModelResigned(s.Product, null, null);
            Assert.IsAssignableFrom<HomeHaloMobileViewModel>(Top());
            await Task.Delay(500);
            return s;
        }

        Task<ProductFixture.Loaded<T>> Halo<T>(string device) where T : Product, new() => Halo<T>(SimulatedDevices.Create(device));

        [Fact]
        public async Task HaloSHHPresetPickReachesTheHeadset()
        {
            using var s = await Halo<HaloXRXProduct>("halox-rx");
            var home = (HomeHaloMobileViewModel)Top();
            var shh = Assert.IsType<SHHHaloMobileViewModel>(Tap(home.SHHPresetClickedCommand));

            await Reaches<HaloApply>(() => Tap(shh.PresetClickedCommand, shh.PresetModeList.Single(o => o.Type == SHH_PRESET.ESCAPE && !o.IsTitle && !o.IsSubtitle)));
            Assert.Equal(SHH_PRESET.ESCAPE, s.Device<SimulatedHalo>().State.SHHPreset);
            Tap(shh.BackClickedCommand);
            Assert.Equal(Core.ViewModel.Utilities.Utilities.LocalizedName(SHH_PRESET.ESCAPE), home.SHHPresetTitle);
        }

        [Fact]
        public async Task HaloAutoShutOffPickReachesTheHeadset()
        {
            using var s = await Halo<HaloPRXProduct>("halop-rx");
            var off = Assert.IsType<AutoShutOffHaloMobileViewModel>(Tap(((HomeHaloMobileViewModel)Top()).AutoShutOffClickedCommand));

            var pick = off.PresetModeList.Last(o => !o.IsTitle && !o.IsSelected);
            await Reaches<HaloApply>(() => Tap(off.PresetClickedCommand, pick));
            Assert.Equal((byte)pick.Type, s.Device<SimulatedHalo>().State.AutoShutoffTime);
        }

        // Two auto shut-off picks, the second as soon as the headset has the first (it answers slowly, so
        // the second is queued while the first's read-back is to come); Back once that read-back has landed, before
        // the second's: the home shows the second, as the headset holds.
        [Fact]
        public async Task HaloHomeShowsTheLastOfTwoQuickAutoShutOffPicks()
        {
            using var s = await Halo<HaloXRXProduct>("halox-rx");
            var home = (HomeHaloMobileViewModel)Top();
            var off = Assert.IsType<AutoShutOffHaloMobileViewModel>(Tap(home.AutoShutOffClickedCommand));
            var headset = s.Device<SimulatedHalo>();
            headset.ResponseDelay = 300;
            var picks = off.PresetModeList.Where(o => !o.IsTitle && !o.IsSelected).Take(2).ToList();
            var first = _fixture.Outcomes<HaloApply>();
            var both = _fixture.Outcomes<HaloApply>(2);

            Tap(off.PresetClickedCommand, picks[0]);
            await Until(() => headset.State.AutoShutoffTime == (byte)picks[0].Type);
            Tap(off.PresetClickedCommand, picks[1]);
            Assert.Null((await first).Single());
            Tap(off.BackClickedCommand);
            Assert.All(await both, Assert.Null);
            Assert.Equal((byte)picks[1].Type, headset.State.AutoShutoffTime);
            Assert.Equal(Core.ViewModel.Utilities.Utilities.LocalizedName(picks[1].Type), OnMain(() => home.AutoShutOffValue));
        }

        // The wheel and the button have a function per transmitter mode; the console tab writes the
        // console one.
        [Fact]
        public async Task HaloWheelConsoleTabPickReachesTheHeadset()
        {
            using var s = await Halo<HaloXRXProduct>("halox-rx");
            var wheel = Assert.IsType<HeadphoneWheelHaloXMobileViewModel>(Tap(((HomeHaloMobileViewModel)Top()).WheelClickedCommand));
            Tap(wheel.ConsoleClickedCommand);

            var pick = wheel.PresetModeList.Last(o => !o.IsSelected);
            await Reaches<HaloApply>(() => Tap(wheel.PresetClickedCommand, pick));
            Assert.Equal(pick.Type, s.Device<SimulatedHalo>().State.RemappedConsoleModeEncoderFunction);
        }

        // A stored console function that the tab does not offer: a pick still reaches the headset.
        [Fact]
        public async Task HaloWheelPickReachesTheHeadsetWhenTheStoredFunctionIsNotListed()
        {
            var device = (SimulatedHalo)SimulatedDevices.Create("halox-rx");
            device.State.RemappedConsoleModeEncoderFunction = REMAPPABLE_ENCODER_FUNCTION.MIC_MONITOR_LEVEL;
            using var s = await Halo<HaloXRXProduct>(device);
            var wheel = Assert.IsType<HeadphoneWheelHaloXMobileViewModel>(Tap(((HomeHaloMobileViewModel)Top()).WheelClickedCommand));
            Tap(wheel.ConsoleClickedCommand);

            var pick = wheel.PresetModeList.Last();
            await Reaches<HaloApply>(() => Tap(wheel.PresetClickedCommand, pick));
            Assert.Equal(pick.Type, device.State.RemappedConsoleModeEncoderFunction);
        }

        [Fact]
        public async Task HaloButtonPCTabPickReachesTheHeadset()
        {
            using var s = await Halo<HaloPRXProduct>("halop-rx");
            var mode = Assert.IsType<ModeHaloPMobileViewModel>(Tap(((HomeHaloMobileViewModel)Top()).ModeClickedCommand));
            Tap(mode.PCClickedCommand);

            var pick = mode.PresetModeList.Last(o => !o.IsSelected);
            await Reaches<HaloApply>(() => Tap(mode.PresetClickedCommand, pick));
            Assert.Equal(pick.Type, s.Device<SimulatedHalo>().State.RemappedPCModeButtonFunction);
        }

        // The Halo P's Dot1 game/chat mix row binds the home's command, which
        // reaches the headset with no firmware server: the row's slider moved.
        [Fact]
        public async Task HaloPGameChatMixReachesTheHeadset()
        {
            using var s = await _fixture.Load<HaloPRXProduct>("halop-rx");
            var home = Home<Presentation.Mobile.TB.ViewModel.HomeViewModel.Halo.HaloP.HomeHaloPMobileViewModel>(s.Product);
            await Task.Delay(500);
            var mix = OnMain(() => Descendants(Sliders(home).Single(c => c.Text == Core.Localization.Localized.GameAndChatMix)).OfType<Slider>().Single());
            await Reaches<HaloApply>(() => OnMain(() => mix.Value = mix.Maximum * 0.3));
            Assert.Equal(30, s.Device<SimulatedHalo>().State.GameChatMixLevel);
        }

        // Dot 1's basic game EQ: a built-in preset, then the custom one's bass slider.
        [Fact]
        public async Task HaloBasicGameEQReachesTheHeadset()
        {
            using var s = await Halo<HaloXRXProduct>("halox-rx");
            var home = (HomeHaloMobileViewModel)Top();
            var game = s.Device<SimulatedHalo>().State.Game;
            Tap(home.BasicGameClickedCommand);

            await Reaches<HaloApply>(() => Tap(home.GamePresetClickedCommand, OnMain(() => home.PresetModeList.Single(o => o.Type == GAME_OPTION_PRESET.BASS_BOOST))));
            Assert.Equal((byte)GAME_BASIC_EQ.BASS_BOOST, game.BasicPreset);
            await Reaches<HaloApply>(() => Tap(home.GamePresetClickedCommand, OnMain(() => home.PresetModeList.Single(o => o.Type == GAME_OPTION_PRESET.CUSTOM))));
            Assert.True(home.IsGameSlidersEnable);
            await Reaches<HaloApply>(() => Tap(home.OnBassBoostSliderChanged, 0.6f));
            Assert.Equal(60, game.BassBoostLevel);
        }

        // The advanced EQ of a path (dot 1 game, dot 2 mic, dot 3 Bluetooth): add opens the rotate
        // popup, then the path's landscape editor; a band moved and saved under a name lands in a slot
        // of the headset and is listed.
        [Theory]
        [InlineData("game")]
        [InlineData("mic")]
        [InlineData("bluetooth")]
        public async Task HaloNewAdvancedPresetIsSavedOnTheHeadset(string path)
        {
            using var s = await Halo<HaloXRXProduct>("halox-rx");
            var home = (HomeHaloMobileViewModel)Top();
            var state = s.Device<SimulatedHalo>().State;
            var (onHeadset, advanced, add, editorType, listed) = path switch
            {
                "game" => (state.Game, home.AdvanceGameClickedCommand, home.AddGamePresetClickedCommand, typeof(CustomGamePresetHaloMobileViewModel), (Func<bool>)(() => home.PresetModeList.Any(o => o.Name == "Raid"))),
                "mic" => (state.Mic, home.AdvanceMicClickedCommand, home.AddMicPresetClickedCommand, typeof(CustomMicPresetHaloMobileViewModel), () => home.MicPresetModeList.Any(o => o.Name == "Raid")),
                _ => (state.Bluetooth, home.AdvanceBluetoothClickedCommand, home.AddBluetoothPresetClickedCommand, typeof(CustomBluetoothPresetHaloMobileViewModel), () => home.BluetoothPresetModeList.Any(o => o.Name == "Raid")),
            };
            await Reaches<HaloApply>(() => Tap(advanced));
            Assert.Equal(EQ_MODE.NBAND, onHeadset.EQMode);

            Tap(add);
            var editor = await Shows<BaseCustomPresetViewModel>();
            Assert.IsType(editorType, editor);
            await Reaches<HaloApply>(() => FormsHost.MainThread.Invoke(() =>
            {
                editor.S1kHzBand = 60f;
                editor.OnS1kHzBandChanged.Execute(60f);
            }));
            Tap((ICommand)editor.GetType().GetProperty("SaveClickedCommand").GetValue(editor));
            await Reaches<HaloApply>(() => Answer("Raid"), 2);
            Assert.Equal("Raid", onHeadset.SavedPresets[0].Name);
            // "Saved": back home (the game editor leaves the headset on its basic EQ), the advanced
            // tab lists it.
            Answer();
            Assert.Same(home, await Shows<HomeHaloMobileViewModel>());
            Tap(advanced);
            await Until(() => onHeadset.EQMode == EQ_MODE.NBAND);
            Assert.True(OnMain(listed));
        }

        // The game editor keeps its bands when the headset reports another path's active EQ.
        [Fact]
        public async Task HaloGamePresetEditorKeepsItsBandsWhenTheMicEQChanges()
        {
            using var s = await Halo<HaloXRXProduct>("halox-rx");
            var home = (HomeHaloMobileViewModel)Top();
            await Reaches<HaloApply>(() => Tap(home.AdvanceGameClickedCommand));
            Tap(home.AddGamePresetClickedCommand);
            var editor = await Shows<CustomGamePresetHaloMobileViewModel>();

            FormsHost.MainThread.Invoke(() =>
            {
                editor.S1kHzBand = 6f;
                editor.OnActiveMicAdvancedEQChanged(new Core.Products.Halo.AdvancedEQ(0, 0, 0, 0, 0, -4f, 0, 0, 0, 0, "Mic", AUDIO_PATH.MIC, 0), false);
            });
            Assert.Equal(6f, OnMain(() => editor.S1kHzBand));
        }

        // On a new preset, a band slider moved lights Reset, whose press brings the
        // starting curve back on the headset.
        [Fact]
        public async Task HaloNewAdvancedPresetResetRestoresTheStartingCurve()
        {
            using var s = await Halo<HaloXRXProduct>("halox-rx");
            var home = (HomeHaloMobileViewModel)Top();
            var mic = s.Device<SimulatedHalo>().State.Mic;
            await Reaches<HaloApply>(() => Tap(home.AdvanceMicClickedCommand));
            var start = (byte[])mic.ActiveValues.Clone();
            Tap(home.AddMicPresetClickedCommand);
            var editor = await Shows<CustomMicPresetHaloMobileViewModel>();
            var page = OnMain(() => Descendants(Application.Current.MainPage.Navigation.NavigationStack.Last()).ToList());
            var band = page.OfType<EqualizerSliderControl>().Single(c => c.OnSliderValueChanged == editor.OnS1kHzBandChanged);
            var reset = page.OfType<Button>().Single(b => b.Command == editor.ResetClickedCommand);

            await Reaches<HaloApply>(() => FormsHost.MainThread.Invoke(() => Descendants(band).OfType<Slider>().Single().Value = 3));
            Assert.NotEqual(start, mic.ActiveValues);
            Assert.Equal(1d, OnMain(() => reset.Opacity));
            FormsHost.MainThread.Invoke(() => ((IButtonController)reset).SendClicked());
            await Until(() => mic.ActiveValues.SequenceEqual(start));
        }

        [Fact]
        public async Task HaloBasicMicAndBluetoothEQPicksReachTheHeadset()
        {
            using var s = await Halo<HaloXRXProduct>("halox-rx");
            var home = (HomeHaloMobileViewModel)Top();
            var state = s.Device<SimulatedHalo>().State;
            Tap(home.BasicMicClickedCommand);
            Tap(home.BasicBluetoothClickedCommand);

            await Reaches<HaloApply>(() => Tap(home.MicPresetClickedCommand, OnMain(() => home.MicPresetModeList.Single(o => o.Type == MIC_OPTION_PRESET.CLARITY))));
            await Reaches<HaloApply>(() => Tap(home.BluetoothPresetClickedCommand, OnMain(() => home.BluetoothPresetModeList.Single(o => o.Type == BLUETOOTH_OPTION_PRESET.VOCAL_BOOST))));
            Assert.Equal(MIC_BASIC_EQ.CLARITY, state.MicBasicPreset);
            Assert.Equal(BLUETOOTH_BASIC_EQ.VOCAL_BOOST, state.BluetoothBasicPreset);
        }

        // The switches of dots 1, 2 and 4 (bound two-way) and their sliders moved (a slider reports
        // its value through its command once it has rested 300 ms); a row named by its title goes
        // through the dot page's control (the mic sensitivity track ends at 0.95).
        [Theory]
        [InlineData(nameof(HomeHaloMobileViewModel.IsSHHEnabled), true, nameof(Localized.SuperhumanHearing))]
        [InlineData(nameof(HomeHaloMobileViewModel.IsANCEnabled), true, nameof(Localized.ActiveNoiseCancellation))]
        [InlineData(nameof(HomeHaloMobileViewModel.IsMicMuteEnabled), true)]
        [InlineData(nameof(HomeHaloMobileViewModel.IsNoiseGateEnabled), true, nameof(Localized.NoiseGate))]
        [InlineData(nameof(HomeHaloMobileViewModel.IsMicMonitorEnabled), true, nameof(Localized.MonitorVolume))]
        [InlineData(nameof(HomeHaloMobileViewModel.IsChatBoostEnabled), true)]
        [InlineData(nameof(HomeHaloMobileViewModel.TonesLevel), 0.2f)]
        [InlineData(nameof(HomeHaloMobileViewModel.VoicePromptsLevel), 1f)]
        [InlineData(nameof(HomeHaloMobileViewModel.OnSHHSliderChanged), 0.3f, nameof(Localized.SuperhumanHearing))]
        [InlineData(nameof(HomeHaloMobileViewModel.OnANCSliderChanged), 0.4f, nameof(Localized.ActiveNoiseCancellation))]
        [InlineData(nameof(HomeHaloMobileViewModel.OnMicSensitivitySliderChanged), 0.2f, nameof(Localized.MicSensitivity))]
        [InlineData(nameof(HomeHaloMobileViewModel.OnNoiseGateSliderChanged), 0.6f, nameof(Localized.NoiseGate))]
        [InlineData(nameof(HomeHaloMobileViewModel.OnMicMonitoringVolumeSliderChanged), 0.7f, nameof(Localized.MonitorVolume))]
        public async Task HaloDotPageSettingReachesTheHeadset(string property, object value, string row = null)
        {
            using var s = await Halo<HaloXRXProduct>("halox-rx");
            var home = (BaseHomeViewModel)Top();
            await Reaches<HaloApply>(() => Move(home, property, value, row));
            var h = s.Device<SimulatedHalo>().State;
            await Until(() => property switch
            {
                nameof(HomeHaloMobileViewModel.IsSHHEnabled) => h.SHHEnabled,
                nameof(HomeHaloMobileViewModel.IsANCEnabled) => h.ANCEnabled,
                nameof(HomeHaloMobileViewModel.IsMicMuteEnabled) => h.MicMuteEnabled,
                nameof(HomeHaloMobileViewModel.IsNoiseGateEnabled) => h.MicNoiseGateEnabled,
                nameof(HomeHaloMobileViewModel.IsMicMonitorEnabled) => h.MicMonitorEnabled,
                nameof(HomeHaloMobileViewModel.IsChatBoostEnabled) => h.ChatBoostEnabled,
                nameof(HomeHaloMobileViewModel.TonesLevel) => h.TonesLevel == 2,
                nameof(HomeHaloMobileViewModel.VoicePromptsLevel) => h.VoicePromptsLevel == 7,
                nameof(HomeHaloMobileViewModel.OnSHHSliderChanged) => h.SHHLevel == 30,
                nameof(HomeHaloMobileViewModel.OnANCSliderChanged) => h.ANCLevel == 40,
                nameof(HomeHaloMobileViewModel.OnMicSensitivitySliderChanged) => h.MicSensitivityLevel == 19,
                nameof(HomeHaloMobileViewModel.OnNoiseGateSliderChanged) => h.MicNoiseGateThreshold == 60,
                _ => h.MicMonitorLevel == 70,
            });
            await Task.Delay(500);
        }

        // Two dot page sliders moved within 300 ms of each other: each reaches the headset.
        [Fact]
        public async Task HaloTwoDotSlidersMovedTogetherBothReachTheHeadset()
        {
            using var s = await Halo<HaloXRXProduct>("halox-rx");
            var home = (BaseHomeViewModel)Top();
            var h = s.Device<SimulatedHalo>().State;
            Move(home, nameof(HomeHaloMobileViewModel.OnMicSensitivitySliderChanged), 0.3f, nameof(Localized.MicSensitivity));
            Move(home, nameof(HomeHaloMobileViewModel.OnNoiseGateSliderChanged), 0.6f, nameof(Localized.NoiseGate));
            await Until(() => h.MicSensitivityLevel == 29 && h.MicNoiseGateThreshold == 60);
            await Task.Delay(500);
        }

        // The dot pages bind the homes' read-only title and commands one way; two-way, Forms
        // looked for their setters and logged "property not found". The S700v2 P game volume row shows its
        // title, the Halo game/mic EQ preset controls hold the home's commands, and nothing is logged.
        [Fact]
        public async Task DotPageControlsBindTheHomesReadOnlyTitleAndCommands()
        {
            var missed = new System.Collections.Concurrent.ConcurrentQueue<string>();
            var listener = new Xamarin.Forms.Internals.DelegateLogListener((_, m) => { if (m.Contains("property not found")) missed.Enqueue(m); });
            Xamarin.Forms.Internals.Log.Listeners.Add(listener);
            try
            {
                using (var s = await _fixture.Load<S700v2PProduct>("s700v2-p"))
                {
                    var home = Home<HomeS700v2PMobileViewModel>(s.Product);
                    Assert.Equal(Presentation.Mobile.Localization.Localized.MasterVolume, OnMain(() => Descendants(home.Pages[0].PageContent)
                        .OfType<Presentation.Mobile.TB.View.Controls.GameVolumenLevelControl>().SelectMany(Descendants).OfType<Label>().Single().Text));
                }
                using (var s = await Halo<HaloXRXProduct>("halox-rx"))
                {
                    var home = (HomeHaloMobileViewModel)Top();
                    var controls = OnMain(() => home.Pages.SelectMany(page => Descendants(page.PageContent)).ToList());
                    var game = controls.OfType<Presentation.Mobile.TB.View.Halo.Controls.EqualizerPrests.GameEqualizerPresetsControl>().Single();
                    var mic = controls.OfType<Presentation.Mobile.TB.View.Halo.Controls.EqualizerPrests.MicEqualizerPresetsControl>().Single();
                    Assert.Equal(new[] { home.AdvanceGameClickedCommand, home.OnBassBoostSliderChanged, home.AddMicPresetClickedCommand },
                        new[] { game.AdvanceButtonClickedCommand, game.OnBassBoostValueChanged, mic.CreatePresetClickedCommand });
                }
                Assert.Empty(missed);
            }
            finally
            {
                Xamarin.Forms.Internals.Log.Listeners.Remove(listener);
            }
        }

        // The sliders of the home's dot pages.
        static System.Collections.Generic.IEnumerable<FlatSliderOptionalSwitchControl> Sliders(BaseHomeViewModel home) =>
            home.Pages.SelectMany(page => Descendants(page.PageContent)).OfType<FlatSliderOptionalSwitchControl>();

        static System.Collections.Generic.IEnumerable<Element> Descendants(Element element) =>
            new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(Descendants));

        // Waits until the condition holds (the headset got what was queued for it).
        static async Task Until(Func<bool> condition)
        {
            var deadline = DateTime.UtcNow + ProductFixture.Timeout;
            while (!condition() && DateTime.UtcNow < deadline)
                await Task.Delay(100);
            Assert.True(condition());
        }

        // The view model of a page pushed later (the rotate popup opens the editor after 3 s).
        static async Task<T> Shows<T>()
        {
            var deadline = DateTime.UtcNow + ProductFixture.Timeout;
            while (!(Top() is T) && DateTime.UtcNow < deadline)
                await Task.Delay(100);
            return Assert.IsAssignableFrom<T>(Top());
        }

        // The app's dialog (a popup) answered with its OK, a name typed first if it asks one.
        static void Answer(string text = null) => FormsHost.MainThread.Invoke(() =>
        {
            var dialog = (AlertSwitchDialogViewModel)PopupNavigation.Instance.PopupStack.OfType<AlertSwitchDialog>().Last().BindingContext;
            if (text != null)
                dialog.EntryText = text;
            dialog.OkButtonClickedCommand.Execute(null);
        });

        Task<ProductFixture.Loaded<S700v2Product>> LoadS700v2(string name)
        {
            var device = (SimulatedS700v2)SimulatedDevices.Create(name);
            return name switch
            {
                "s700v2-x" => Shown<S700v2XProduct, S700v2Product>(device),
                "s700v2-p" => Shown<S700v2PProduct, S700v2Product>(device),
                _ => Shown<Quik7MXPRXBlackProduct, S700v2Product>(device),
            };
        }

        // Loads the product and shows its home (the resign service picks it).
        async Task<ProductFixture.Loaded<TBase>> Shown<T, TBase>(SimulatedDevice device) where T : TBase, new() where TBase : Product
        {
            var s = await _fixture.Load<T>(device);
            new ViewModelResignedManager().OnViewModelResigned(s.Product, null, null);
            Top();
            return new ProductFixture.Loaded<TBase>(s.Product, s.Devices, s.FirmwareVersion);
        }

        // A switch or slider moved on a dot page: the bound property set on the main thread.
        static void Set(object viewModel, string property, object value) =>
            FormsHost.MainThread.Invoke(() => viewModel.GetType().GetProperty(property).SetValue(viewModel, value));

        // With a row (its title's key), that row of the home's dot pages moved as a user does:
        // its switch tapped (a bool) or its slider dragged to that fraction of its track (the
        // switch turned on first: the slider takes no drag while it is off).
        static void Move(BaseHomeViewModel home, string property, object value, string row)
        {
            if (row == null)
                Set(home, property, value);
            else FormsHost.MainThread.Invoke(() =>
            {
                var control = Sliders(home).Single(c => c.Text == Localized.ResourceManager.GetString(row));
                var slider = Descendants(control).OfType<Slider>().Single();
                var toggle = Descendants(control).OfType<Image>().Single(i => i.GestureRecognizers.Any());
                if (!(value is float) || !control.Checked)
                    ((TapGestureRecognizer)toggle.GestureRecognizers[0]).SendTapped(toggle);
                Assert.True(control.IsEnabled && (value is float ? !slider.InputTransparent : toggle.IsVisible));
                if (value is float to)
                    slider.Value = slider.Maximum * to;
            });
        }

        // The Halo game editor's "Saved" dialog answered with Create other, the next save's name
        // dialog: the back button over it is that dialog's plain close, and the editor stays open.
        [Fact]
        public async Task HaloBackOverTheNextPresetNameDialogKeepsTheEditor()
        {
            using var s = await Halo<HaloXRXProduct>("halox-rx");
            var home = (HomeHaloMobileViewModel)Top();
            await Reaches<HaloApply>(() => Tap(home.AdvanceGameClickedCommand));
            Tap(home.AddGamePresetClickedCommand);
            var editor = await Shows<CustomGamePresetHaloMobileViewModel>();
            var save = (ICommand)editor.GetType().GetProperty("SaveClickedCommand").GetValue(editor);
            Tap(save);
            await Reaches<HaloApply>(() => Answer("Raid"), 2);
            await Until(() => OnMain(() => PopupNavigation.Instance.PopupStack.OfType<AlertSwitchDialog>().Any()));
            AirScreenTests.Press(Localized.CreateOther);

            Tap(save);
            await Until(() => OnMain(() => PopupNavigation.Instance.PopupStack.OfType<AlertSwitchDialog>().Any()));
            var nameDialog = OnMain(() => PopupNavigation.Instance.PopupStack.OfType<AlertSwitchDialog>().Last());
            Assert.Equal(Localized.SavePreset, ((AlertSwitchDialogViewModel)nameDialog.BindingContext).TitleLabel);

            Assert.False(OnMain(() => nameDialog.SendBackButtonPressed()));
            Assert.Same(editor, Top());
            AirScreenTests.Press(Localized.Cancel);
        }
    }
}
