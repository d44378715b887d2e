// The AirPearl/SYN Buds screens (011, shared by the Evvezo and TB apps) and the TB app's
// AirChatty screens, each job through its view model, resolved from the TB app's locator, on a product
// loaded over simulated earbuds.
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Air;
using RENNONOR.Host.Platform;
using RENNONOR.Host.Platform.Devices;
using RENNONOR.Presentation.Mobile.ViewModel.EqualizerViewModel.AirPearl;
using RENNONOR.Presentation.Mobile.ViewModel.FunctionsViewModel.AirPearl;
using RENNONOR.Presentation.Mobile.ViewModel.HomeViewModel.AirPearl;
using RENNONOR.Presentation.Mobile.ViewModel.RestoreSettings.AirPearl;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.AirChatty;
using RENNONOR.Tests.Support;
using Xunit;
using AirPearlUpdate = RENNONOR.Presentation.Mobile.ViewModel.FirmwareUpdateViewModel.AirPearl.FirmwareUpdateViewModel;
using AirChattyUpdate = RENNONOR.Presentation.Mobile.TB.ViewModel.FirmwareUpdateViewModel.AirChatty.FirmwareUpdateViewModel;

namespace RENNONOR.Tests
{
    [Collection(ProductCollection.Name)]
    public class AirScreenTests
    {
        readonly ProductFixture _fixture;

        public AirScreenTests(ProductFixture fixture) => _fixture = fixture;

        static T Screen<T>() where T : class => RENNONORLocator.Instance.Resolve<T>();

        // The backend stand-in: firmware 1.3.0 (AirPearl, SYN Buds) and 1.1.0 (AirChatty), recommended.
        static IDisposable StartServer() => FirmwareServer.FirmwareServer.Start(Core.Network.Constants.BASE_API_ENDPOINT_URI.Port);

        [Fact]
        public async Task HomeShowsTheBatteryEachEarbudReports()
        {
            using var air = await _fixture.Load<AirPearlProduct>("airpearl");
            var home = Screen<HomeViewModel>();
            await home.Start(air.Product);
            Assert.Equal(80, home.LeftBateryPercentage);

            air.Device<SimulatedAirDevice>().ReportBatteryLevels(40, 30);

            await Until(() => home.LeftBateryPercentage == 40 && home.RightBateryPercentage == 30);
        }

        // The home's left/right battery bars follow the earbuds' levels (the bar's
        // two-way fill wrote its 0..1 factor back into the level, and the level's own write-back cut
        // the page's binding).
        [Fact]
        public async Task HomeBatteryBarsFollowTheEarbuds()
        {
            using var air = await _fixture.Load<AirPearlProduct>("airpearl");
            var home = Screen<HomeViewModel>();
            await home.Start(air.Product);
            Presentation.Mobile.View.AirPearl.Dots.Dot1Screen page = null;
            ProductFixture.OnMain(() => page = new Presentation.Mobile.View.AirPearl.Dots.Dot1Screen(home));

            air.Device<SimulatedAirDevice>().ReportBatteryLevels(40, 30);

            await Until(() => home.LeftBateryPercentage == 40 && home.RightBateryPercentage == 30);
            string shown = null;
            ProductFixture.OnMain(() => shown = string.Join(" ", DiagnosticsTests.Controls<Presentation.Mobile.View.Controls.BatteryStatus.BatteryStatusLevel>(page)
                .Select(bar => $"{bar.Title} {((Xamarin.Forms.Label)bar.FindByName("PercentageLbl")).Text} {((Presentation.Mobile.View.Controls.CustomProgressBarControl)bar.FindByName("progressBar")).Percentage}")));
            Assert.Equal($"{Presentation.Mobile.Localization.Localized.Right} 30% 0.3 {Presentation.Mobile.Localization.Localized.Left} 40% 0.4", shown);
        }

        [Fact]
        public async Task GameModeSwitchReachesTheEarbuds()
        {
            using var air = await _fixture.Load<AirPearlProduct>("airpearl");
            var home = Screen<HomeViewModel>();
            await home.Start(air.Product);

            home.IsGameModeOn = true;

            await Until(() => air.Device<SimulatedAirDevice>().State.GameModeEnabled);
        }

        [Fact]
        public async Task PickedPresetReachesTheEarbudsAndHomeShowsItsName()
        {
            using var air = await _fixture.Load<AirPearlProduct>("airpearl");
            var home = Screen<HomeViewModel>();
            await home.Start(air.Product);
            var equalizer = Screen<EqualizerViewModel>();
            await equalizer.Start(air.Product);
            home.OnDisappearing();

            equalizer.PresetClickedCommand.Execute(equalizer.PresetModeList.Single(o => !o.IsTitle && o.Type == AUDIO_PRESET_MODE.BASS_BOOST));

            await Until(() => air.Device<SimulatedAirDevice>().State.AudioPreset == AUDIO_PRESET_MODE.BASS_BOOST);
            home.OnAppearing();
            await Until(() => home.EqualizerName == Presentation.Mobile.ViewModel.Utilities.Utilities.LocalizedName(AUDIO_PRESET_MODE.BASS_BOOST));
        }

        // Bass then Vocal picked at once on the equalizer screen. The earbuds answer slowly
        // (700 ms), so Bass's apply outlasts the 1 s throttle window and Vocal's waits behind it; the home shows
        // again once Bass's has ended. Once both have ended, the home shows Vocal, as the earbuds hold.
        [Fact]
        public async Task HomeShowsTheLastOfTwoQuickPresetPicks()
        {
            using var air = await _fixture.Load<AirPearlProduct>("airpearl");
            var home = Screen<HomeViewModel>();
            await home.Start(air.Product);
            var equalizer = Screen<EqualizerViewModel>();
            await equalizer.Start(air.Product);
            home.OnDisappearing();
            foreach (var unit in air.Devices)
                unit.ResponseDelay = 700;
            var first = _fixture.Outcomes<Core.Products.Air.Workflows.ApplySettingWorkflow>();
            var both = _fixture.Outcomes<Core.Products.Air.Workflows.ApplySettingWorkflow>(2);

            foreach (var mode in new[] { AUDIO_PRESET_MODE.BASS_BOOST, AUDIO_PRESET_MODE.VOCAL_BOOST })
                equalizer.PresetClickedCommand.Execute(equalizer.PresetModeList.Single(o => !o.IsTitle && o.Type == mode));

            Assert.Null((await first).Single());
            home.OnAppearing();
            Assert.All(await both, Assert.Null);
            Assert.Equal(AUDIO_PRESET_MODE.VOCAL_BOOST, air.Device<SimulatedAirDevice>().State.AudioPreset);
            Assert.Equal(Presentation.Mobile.ViewModel.Utilities.Utilities.LocalizedName(AUDIO_PRESET_MODE.VOCAL_BOOST), home.EqualizerName);
        }

        [Fact]
        public async Task SavedCustomEQIsCountedForTheRatingPrompt()
        {
            using var air = await _fixture.Load<AirPearlProduct>("airpearl");
            await Screen<EqualizerViewModel>().Start(air.Product);
            var stored = Screen<Core.Storage.IPersistentState>();
            var saves = stored.GetNumberCustomEQSave();

            Screen<Presentation.Mobile.ViewModel.CustomEqViewModel.AirPearl.CustomEQViewModel>().SaveClickedCommand.Execute(null);

            await Until(() => stored.GetNumberCustomEQSave() == saves + 1);
        }

        [Fact]
        public async Task CustomEQTakesTheNameGivenInItsDialog()
        {
            var customEQ = Screen<Presentation.Mobile.ViewModel.CustomEqViewModel.AirPearl.CustomEQViewModel>();

            FormsHost.MainThread.Invoke(() => customEQ.ShowAlertClickedCommand.Execute(null));
            FormsHost.MainThread.Invoke(() =>
            {
                var dialog = (Presentation.Mobile.ViewModel.Dialogs.AlertSwitchDialogViewModel)Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Last().BindingContext;
                dialog.EntryText = "Gym";
                dialog.OkButtonClickedCommand.Execute(null);
            });

            await Until(() => customEQ.Title == "GYM");
        }

        [Fact]
        public async Task DraggingOneTapFunctionOntoAnotherSwapsThemOnTheEarbuds()
        {
            using var air = await _fixture.Load<AirPearlProduct>("airpearl");
            var functions = Screen<FunctionsViewModel>();
            await functions.Start(air.Product);

            functions.StartDragFunctionCommand.Execute(functions.LeftPlayPauseFunction);
            functions.CompleteDragActionCommand.Execute(functions.LeftGameModeFunction);

            var state = air.Device<SimulatedAirDevice>().State;
            await Until(() => state.ButtonFunctions.LeftSinglePress == BUTTON_FUNCTION.GAME_MODE);
            Assert.Equal(BUTTON_FUNCTION.PLAY_PAUSE, state.ButtonFunctions.LeftDoublePressThenLongHold);
            Assert.Equal(ButtonFunctions.DefaultButtonFunctions().RightSinglePress, state.ButtonFunctions.RightSinglePress);
        }

        [Fact]
        public async Task RestoreShowsItsProgressAndLeavesTheEarbudsAtFactorySettings()
        {
            var earbuds = SimulatedAirDevice.AirPearl();
            earbuds.State.AudioPreset = AUDIO_PRESET_MODE.VOCAL_BOOST;
            earbuds.State.GameModeEnabled = true;
            using var air = await _fixture.Load<AirPearlProduct>(earbuds, earbuds.Partner);
            var restore = Screen<RestoreSettingsViewModel>();
            await restore.Start(air.Product);

            restore.OnAppearing();

            await Until(() => restore.RestoreSettingsProgressPercent == "100 %");
            Assert.Equal(AUDIO_PRESET_MODE.SIGNATURE_SOUND, earbuds.State.AudioPreset);
            Assert.False(earbuds.State.GameModeEnabled);
        }

        [Fact]
        public async Task NewerFirmwareIsPromptedAndTheDialogOpensTheUpdateScreen()
        {
            using var server = StartServer();
            using var air = await _fixture.Load<AirPearlProduct>("airpearl");
            var home = Screen<HomeViewModel>();
            await home.Start(air.Product);

            FormsHost.MainThread.Invoke(home.FWCheckUpdatesPrompt);
            FormsHost.MainThread.Invoke(() =>
            {
                var dialog = (Presentation.Mobile.ViewModel.Dialogs.AlertSwitchDialogViewModel)Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Last().BindingContext;
                Assert.Equal(Presentation.Mobile.Localization.Localized.FirmwareUpdateAvailableTitle, dialog.TitleLabel);
                dialog.OkButtonClickedCommand.Execute(null);
            });

            await Until(() => Xamarin.Forms.Application.Current.MainPage is Xamarin.Forms.NavigationPage page && page.CurrentPage.BindingContext is AirPearlUpdate update && update.Product == air.Product);
        }

        [Fact]
        public async Task FirmwareUpdateWritesBothEarbudsAndShowsItComplete()
        {
            using var server = StartServer();
            var earbuds = SimulatedAirDevice.AirPearl();
            using var air = await _fixture.Load<AirPearlProduct>(earbuds, earbuds.Partner);
            var update = Screen<AirPearlUpdate>();
            await update.Start(air.Product);
            update.OnAppearing();

            update.UpdateFWClickedCommand.Execute(null);

            await Until(() => update.IsVisibleFirmwareComplete, 60);
            Assert.False(air.Product.IsUpdating);
            Assert.Equal("AirPearl left earbud firmware 1.3.0\n", Encoding.ASCII.GetString(earbuds.FirmwareImage));
            Assert.Equal("AirPearl right earbud firmware 1.3.0\n", Encoding.ASCII.GetString(earbuds.Partner.FirmwareImage));

            // After Done, the earbuds found and loaded again (as the landing does) run the
            // images' version, and their home shows it.
            update.DoneClickedCommand.Execute(null);
            air.Product.StartDiscovery();
            await Until(() => air.Product.IsAvailable && !air.Product.IsLoaded);
            air.Product.StopDiscovery();
            air.Product.Load();
            await Until(() => air.Product.IsLoaded);
            var home = Screen<HomeViewModel>();
            await home.Start(air.Product);
            Assert.Equal("1.3.0", home.FirmwareVersion);
        }

        // The update opened from the earbuds' home: their restart into the new firmware is
        // no device lost; the update screen stays, showing the update complete.
        [Fact]
        public async Task EarbudsRestartAfterAnUpdateFromTheHomeIsNoDeviceLost()
        {
            using var server = StartServer();
            var earbuds = SimulatedAirDevice.AirPearl();
            using var air = await _fixture.Load<AirPearlProduct>(earbuds, earbuds.Partner);
            // A fresh start's status, not the one an earlier test's unplug left.
            Screen<Core.Services.ConnectStatus.IConnectStatusService>().ConnectedStatus = Core.Services.ConnectStatus.IConnectStatusService.AppConnectStatus.Unknown;
            var (_, update) = await UpdateFromTheHome(air.Product);

            await Until(() => update.IsVisibleFirmwareComplete && !earbuds.IsPlugged, 60);
            // What the app does when it hears the earbuds go.
            await Task.Delay(500);
            Assert.Same(update, ((Xamarin.Forms.NavigationPage)Xamarin.Forms.Application.Current.MainPage).CurrentPage.BindingContext);
            Assert.NotEqual(Core.Services.ConnectStatus.IConnectStatusService.AppConnectStatus.DEVICE_LOST,
                Screen<Core.Services.ConnectStatus.IConnectStatusService>().ConnectedStatus);
        }

        // The earbuds' home, its firmware row to the update screen, and that screen's Update pressed.
        async Task<(HomeViewModel home, AirPearlUpdate update)> UpdateFromTheHome(AirPearlProduct product)
        {
            var home = Screen<HomeViewModel>();
            await home.Start(product);
            var update = Screen<AirPearlUpdate>();
            FormsHost.MainThread.Invoke(() => home.FirmwareVersionUpdateClickedCommand.Execute(null));
            await Until(() => Xamarin.Forms.Application.Current.MainPage is Xamarin.Forms.NavigationPage page && page.CurrentPage.BindingContext == update);

            FormsHost.MainThread.Invoke(() => update.UpdateFWClickedCommand.Execute(null));
            return (home, update);
        }

        [Fact]
        public async Task FirmwareUpdateWithoutAnImageOnTheServerShowsTheError()
        {
            using var server = AirTests.FirmwareServer.Serve(USB_PID.AIR_CHATTY, ("ACT-RX_1.1.0.img", new byte[100]));
            var earbuds = SimulatedAirDevice.AirPearl();
            using var air = await _fixture.Load<AirPearlProduct>(earbuds, earbuds.Partner);
            var update = new AirPearlUpdate();
            await update.Start(air.Product);
            update.OnAppearing();

            update.UpdateFWClickedCommand.Execute(null);

            await Until(() => update.IsVisibleErrorInstructions);
            Assert.False(air.Product.IsUpdating);
            Assert.Null(earbuds.FirmwareImage);
            // The update has ended, so the product is no longer marked as going away during it
            // (left set, its next unplug would be ignored).
            Assert.False(air.Product.UnloadDuringUpdating);
        }

        [Fact]
        public async Task FirmwareUpdateWaitsWhileAnEarbudBatteryIsLow()
        {
            var earbuds = SimulatedAirDevice.AirPearl();
            earbuds.State.RightBatteryPercent = 50;
            using var air = await _fixture.Load<AirPearlProduct>(earbuds, earbuds.Partner);
            var (home, update) = await UpdateFromTheHome(air.Product);

            Assert.False(air.Product.IsUpdating);
            Assert.False(update.IsVisibleUpdatingFirmware);
            // The battery dialog's OK leaves the update screen for the home.
            await Until(() => { var shown = false; FormsHost.MainThread.Invoke(() => shown = Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Any()); return shown; });
            FormsHost.MainThread.Invoke(() => ((Presentation.Mobile.ViewModel.Dialogs.AlertSwitchDialogViewModel)Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Last().BindingContext).OkButtonClickedCommand.Execute(null));
            await Until(() => ((Xamarin.Forms.NavigationPage)Xamarin.Forms.Application.Current.MainPage).CurrentPage.BindingContext == home);
        }

        [Fact]
        public async Task AboutPageLinksOpenTheAppsPages()
        {
            using var air = await _fixture.Load<AirPearlProduct>("airpearl");
            var home = Screen<HomeViewModel>();
            await home.Start(air.Product);
            var constants = Xamarin.Forms.DependencyService.Get<Presentation.Mobile.ViewModel.Utilities.IConstants>();

            home.FAQClickedCommand.Execute(null);
            home.TwitterClickedCommand.Execute(null);

            await Until(() => FormsHost.OpenedUris.Any(u => u.ToString() == constants.FAQLink)
                && FormsHost.OpenedUris.Any(u => u.ToString() == constants.TwitterLink));
        }

        [Fact]
        public async Task EvvezoPairingGuideLearnMoreOpensTheFAQ()
        {
            var guide = new Presentation.Mobile.Evvezo.ViewModel.PairingGuide.PairingGuideViewModel();
            Assert.Equal("SYN Buds Air", guide.Guide.Title2);

            guide.LearnMoreCommand.Execute(null);

            await Until(() => FormsHost.OpenedUris.Any(u => u.ToString() == guide.Guide.Link));
        }

        [Fact]
        public void SynBudsConnectionIsCountedUnderSynBuds()
        {
            var stored = Screen<Core.Storage.IPersistentState>();
            stored.StoreLastUsedHeadset(BLE_BASENAME.SYN_BUDS);
            var synBuds = stored.GetSuccessSynBudsConnections();
            var airPearl = stored.GetSuccessAirPearlConnections();

            Screen<Core.Analytics.IAnalyticsLogger>().AppLaunchedSuccessConnectionEvent(Core.GlobalState.Instance.PlatformInfo, new SynBudsProduct());

            Assert.Equal(synBuds + 1, stored.GetSuccessSynBudsConnections());
            Assert.Equal(airPearl, stored.GetSuccessAirPearlConnections());
        }

        [Fact]
        public async Task AirChattyHomeShowsItsBattery()
        {
            var unit = SimulatedAirDevice.AirChatty();
            unit.State.BatteryMillivolts = 3900;
            using var chatty = await _fixture.Load<AirChattyProduct>(unit);
            var home = Screen<HomeAirChattyViewModel>();

            await home.Start(chatty.Product);
            home.OnAppearing();

            Assert.Equal("60%", home.PowerPercentText);
        }

        [Fact]
        public async Task AirChattyFirmwareUpdateWritesTheUnit()
        {
            using var server = StartServer();
            var unit = SimulatedAirDevice.AirChatty();
            using var chatty = await _fixture.Load<AirChattyProduct>(unit);
            var update = Screen<AirChattyUpdate>();
            await update.Start(chatty.Product);
            update.OnAppearing();

            update.UpdateFWClickedCommand.Execute(null);

            await Until(() => update.IsVisibleFirmwareComplete, 60);
            Assert.Equal("AirChatty firmware 1.1.0\n", Encoding.ASCII.GetString(unit.FirmwareImage));
        }

        static async Task Until(Func<bool> condition, int seconds = 20)
        {
            var deadline = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > deadline)
                    throw new TimeoutException();
                await Task.Delay(20);
            }
        }

        // On the phone (its Bluetooth permission granted), the earbuds' restart notice after an
        // update offers only Later, which leaves for the landing; the firmware prompt shown next
        // offers its Learn more again.
        [Fact]
        public async Task FirmwarePromptAfterTheRestartNoticeOffersItsLearnMore()
        {
            using var server = StartServer();
            using var air = await _fixture.Load<AirPearlProduct>("airpearl");
            var native = Core.GlobalState.Instance.NativePlatform;
            var permissions = (PermissionsManager)Xamarin.Forms.DependencyService.Get<Core.Services.DevicePermissions.IPermissionsManagerService>();
            var granted = permissions.Status;
            Core.GlobalState.Instance.NativePlatform = NATIVE_PLATFORM.ANDROID;
            permissions.Status = Core.Services.DevicePermissions.SL_PERMISSION_TYPE.Granted;
            try
            {
                var update = Screen<AirPearlUpdate>();
                await update.Start(air.Product);
                FormsHost.MainThread.Invoke(() => update.DoneClickedCommand.Execute(null));
                await Until(() => DialogButton(Presentation.Mobile.Localization.Localized.Later) != null);
                Press(Presentation.Mobile.Localization.Localized.Later);
                await Until(() => DialogButton(Presentation.Mobile.Localization.Localized.Later) == null);

                var home = Screen<HomeViewModel>();
                await home.Start(air.Product);
                FormsHost.MainThread.Invoke(home.FWCheckUpdatesPrompt);

                var learnMore = DialogButton(Presentation.Mobile.Localization.Localized.LearnMore);
                Assert.True(learnMore != null && TBScreenTests.OnMain(() => learnMore.IsVisible));
                Press(Presentation.Mobile.Localization.Localized.LearnMore);
                await Until(() => Xamarin.Forms.Application.Current.MainPage is Xamarin.Forms.NavigationPage page && page.CurrentPage.BindingContext is AirPearlUpdate shown && shown.Product == air.Product);
            }
            finally
            {
                Core.GlobalState.Instance.NativePlatform = native;
                permissions.Status = granted;
            }
        }

        // The custom EQ's Bass slider dragged to its right end lights the dots right of the middle
        // marker and leaves those left of it off.
        [Fact]
        public void CustomEQSliderDraggedRightLightsTheDotsRightOfTheMiddle()
        {
            Xamarin.Forms.Color left = default, right = default, on = default, off = default;
            ProductFixture.OnMain(() =>
            {
                var page = new Presentation.Mobile.View.AirPearl.CustomEQScreen { BindingContext = Screen<Presentation.Mobile.ViewModel.CustomEqViewModel.AirPearl.CustomEQViewModel>() };
                var bass = DiagnosticsTests.Controls<Presentation.Mobile.View.AirPearl.Controls.ProgressiveSliderControl>(page).First();
                var slider = DiagnosticsTests.Controls<Xamarin.Forms.Slider>(bass).Single();
                slider.Value = slider.Maximum;
                left = ((Xamarin.Forms.BoxView)bass.FindByName("dot1")).Color;
                right = ((Xamarin.Forms.BoxView)bass.FindByName("dot11")).Color;
                on = (Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["GrayOn"];
                off = (Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["GrayOff"];
            });

            Assert.Equal(on, right);
            Assert.Equal(off, left);
        }

        // The button showing this text on the app's dialog on top, if one is open.
        static Xamarin.Forms.Button DialogButton(string text) => TBScreenTests.OnMain(() =>
            Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.OfType<Presentation.Mobile.View.Dialogs.AlertSwitchDialog>().LastOrDefault() is Presentation.Mobile.View.Dialogs.AlertSwitchDialog dialog
                ? DiagnosticsTests.Controls<Xamarin.Forms.Button>(dialog).FirstOrDefault(b => b.Text == text)
                : null);

        // That button of the dialog pressed.
        internal static void Press(string text)
        {
            var button = DialogButton(text);
            Assert.NotNull(button);
            FormsHost.MainThread.Invoke(() => ((Xamarin.Forms.IButtonController)button).SendClicked());
        }
    }
}
