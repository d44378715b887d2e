using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Core.Products.Halo.Workflows.Update;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.AppVersion.InputOutputs;
using RENNONOR.Core.Products.Workflows.AppVersion.Update;
using RENNONOR.Core.Products.Workflows.EventArgs;
using RENNONOR.Core.Services.InstallExternal;
using RENNONOR.Core.Services.Resign;
using RENNONOR.Host.Platform;
using RENNONOR.Host.Platform.Devices;
using RENNONOR.Presentation.Desktop.Localization;
using RENNONOR.Presentation.Desktop.Services.Dialog;
using RENNONOR.Presentation.Desktop.ViewModel.FirmwareUpdateViewModel;
using RENNONOR.Presentation.Desktop.ViewModel.FirmwareUpdateViewModel.Halo.HaloP;
using RENNONOR.Presentation.Desktop.ViewModel.FirmwareUpdateViewModel.Halo.HaloX;
using RENNONOR.Presentation.Desktop.ViewModel.SoftwareUpdateViewModel;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Halo.HaloX;
using RENNONOR.Presentation.Desktop.ViewModel.LandingViewModel;
using RENNONOR.Tests.Support;
using Xunit;
using static RENNONOR.Tests.Support.ProductFixture;
using static RENNONOR.Tests.DesktopDialogTests;
using Recorder = RENNONOR.Tests.DesktopHaloTests.Navigation;
using Server = RENNONOR.FirmwareServer.FirmwareServer;

namespace RENNONOR.Tests
{
    // Firmware and software updates against the firmware server stand-in, which serves
    // Halo firmware 1.3.0 (the simulated Halos run 1.2.14) and the desktop installer.
    [Collection(ProductCollection.Name)]
    public class UpdateTests
    {
        readonly ProductFixture _fixture;

        public UpdateTests(ProductFixture fixture) => _fixture = fixture;

        static Server StartServer() => Server.Start(Core.Network.Constants.BASE_API_ENDPOINT_URI.Port);

        [Fact]
        public async Task NewerServerFirmwareShowsTheHomeUpdatePrompt()
        {
            using var server = StartServer();
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var dialog = new Dialogs();
            var home = new HomeHaloXViewModel { Product = halo.Product, CustomAlertDialog = dialog };

            home.FWUpdateAlertDialogClickedCommand.Execute(null);

            Assert.Equal(Localized.FirmwareUpdate, await dialog.Shown.Task.WaitAsync(ProductFixture.Timeout));
            Assert.Equal("-Clearer microphone", dialog.TextAreaTxt.First().ReleaseTextRow);
            // And at once when the home screen shows (priority high: it can be put off).
            var shown = new Dialogs();
            home.CustomAlertDialog = shown;
            home.FWCheckUpdatesPrompt();
            Assert.Equal(Localized.FirmwareUpdate, await shown.Shown.Task.WaitAsync(ProductFixture.Timeout));
            Assert.Equal(Localized.Later, shown.SecondaryTxt);
        }

        [Fact]
        public Task HaloXFirmwareUpdateFlashesTransmitterAndReceiverWithProgress() =>
            FlashesTransmitterAndReceiver<HaloXTXProduct, HaloXRXProduct>(new FirmwareUpdateHaloXViewModel(), "halox-tx", "halox-rx");

        [Fact]
        public Task HaloPFirmwareUpdateFlashesTransmitterAndReceiverWithProgress() =>
            FlashesTransmitterAndReceiver<HaloPTXProduct, HaloPRXProduct>(new FirmwareUpdateHaloPViewModel(), "halop-tx", "halop-rx");

        // The update screen over the dongle and the headset on USB: the user presses Update on the warning,
        // the images come from the server, the updater flashes both, and the screen reports progress and then
        // the completed update.
        async Task FlashesTransmitterAndReceiver<TTX, TRX>(FirmwareUpdateViewModel update, string tx, string rx) where TTX : Product, new() where TRX : Product, new()
        {
            using var server = StartServer();
            using var transmitter = await _fixture.Load<TTX>(tx, rx);
            using var receiver = await _fixture.Load<TRX>(new string[0]);
            var dialog = new Dialogs { PressUpdate = true };
            update.CustomBeforeFWUpdateDialog = dialog;
            update.CustomAlertDialog = dialog;
            update.CustomRecoveryModeDialog = dialog;
            var progress = new List<float>();
            update.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(update.FWUpdateProgress)) progress.Add(update.FWUpdateProgress); };
            await update.Start(transmitter.Product);
            // The desktop window's navigation, which the screen goes back through once the update is done.
            FormsHost.MainThread.Invoke(() => Xamarin.Forms.Application.Current.MainPage ??= new Xamarin.Forms.NavigationPage(new Xamarin.Forms.ContentPage()));

            update.OnAppearing();

            Assert.Equal(Localized.FirmwareUpdateCompleted, await dialog.Shown.Task.WaitAsync(TimeSpan.FromSeconds(60)));
            FormsHost.WaitForIdle();
            Assert.Contains(progress, p => p > 0 && p < 1);
            // The dongle and the headset on USB.
            foreach (var device in transmitter.Devices)
            {
                Assert.Equal("1.3.0", device.FirmwareVersion.ToString());
                Assert.StartsWith("Halo firmware 1.3.0", System.Text.Encoding.UTF8.GetString(device.FirmwareImages["FW"]));
            }
        }

        [Fact]
        public async Task FirmwareUpdateWithoutInternetShowsTheErrorAndFlashesNothing()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var dialog = new Dialogs { PressUpdate = true };
            var update = new FirmwareUpdateHaloXViewModel { CustomBeforeFWUpdateDialog = dialog, CustomAlertDialog = dialog, CustomRecoveryModeDialog = dialog };
            await update.Start(halo.Product);
            Xamarin.Essentials.Connectivity.SetNetworkAccess(Xamarin.Essentials.NetworkAccess.None);
            try
            {
                update.OnAppearing();

                Assert.Equal(Localized.Error, await dialog.Shown.Task.WaitAsync(ProductFixture.Timeout));
                Assert.Equal(Localized.FWUpdateInternetError, dialog.BodyTxt);
                Assert.False(halo.Product.IsUpdating);
                Assert.Equal("1.2.14", halo.Device<SimulatedHalo>().FirmwareVersion.ToString());
            }
            finally
            {
                Xamarin.Essentials.Connectivity.SetNetworkAccess(Xamarin.Essentials.NetworkAccess.Internet);
            }
        }

        // With only the dongle plugged (the headset pulled out), Update shows the
        // receiver-not-plugged message.
        [Fact]
        public async Task FirmwareUpdateWithoutTheReceiverShowsItsMessage()
        {
            using var server = StartServer();
            using var transmitter = await _fixture.Load<HaloXTXProduct>("halox-tx", "halox-rx");
            using var receiver = await _fixture.Load<HaloXRXProduct>(new string[0]);
            transmitter.Devices[1].Unplug();
            var dialog = new Dialogs { PressUpdate = true };
            var update = new FirmwareUpdateHaloXViewModel { CustomBeforeFWUpdateDialog = dialog, CustomAlertDialog = dialog, CustomRecoveryModeDialog = dialog };
            await update.Start(transmitter.Product);
            FormsHost.MainThread.Invoke(() => Xamarin.Forms.Application.Current.MainPage ??= new Xamarin.Forms.NavigationPage(new Xamarin.Forms.ContentPage()));

            update.OnAppearing();

            Assert.Equal(Localized.Error, await dialog.Shown.Task.WaitAsync(TimeSpan.FromSeconds(60)));
            Assert.Equal(Localized.FWUpdateRXNotPlugError, dialog.BodyTxt);
        }

        // An updater that reports the dongle's bootloader did not come up (the unit is left in
        // recovery mode) brings up the recovery mode dialog, the transmitter's, not the general error, whose Try
        // again runs the update again, once, to its end.
        [Fact]
        public async Task FirmwareUpdateOfAUnitLeftInRecoveryModeShowsTheRecoveryDialogWhoseTryAgainUpdatesIt()
        {
            using var server = StartServer();
            using var transmitter = await _fixture.Load<HaloXTXProduct>("halox-tx", "halox-rx");
            using var receiver = await _fixture.Load<HaloXRXProduct>(new string[0]);
            var dialog = new Dialogs { PressUpdate = true };
            var recovery = new CustomRecoveryModeDialogManager();
            var shown = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            recovery.PropertyChanged += (s, e) => { if (recovery.IsRecoveryModeDialogVisible) shown.TrySetResult(recovery.IsTransmitter); };
            var update = new FirmwareUpdateHaloXViewModel { CustomBeforeFWUpdateDialog = dialog, CustomAlertDialog = dialog, CustomRecoveryModeDialog = recovery };
            await update.Start(transmitter.Product);
            SimulatedDesktopUpdater.NextFailure = DesktopUpdaterStatus.MouseBootloaderLaunchFailed;

            update.OnAppearing();

            Assert.True(await shown.Task.WaitAsync(ProductFixture.Timeout));
            // Its Try again: the dongle, back on the bus, is found, connected and loaded again.
            await TryAgainUpdatesOnce(transmitter, dialog, () => recovery.TryAgainClickedCommand.Execute(null));
        }

        // The general failure's Try again (the updater failed flashing the dongle): the units the
        // updater unloaded are loaded again and the update runs once more, to its end.
        [Fact]
        public async Task FirmwareUpdateFailureTryAgainUpdatesOnce()
        {
            using var server = StartServer();
            using var transmitter = await _fixture.Load<HaloXTXProduct>("halox-tx", "halox-rx");
            using var receiver = await _fixture.Load<HaloXRXProduct>(new string[0]);
            var dialog = new Dialogs { PressUpdate = true };
            var alert = new CustomAlertDialogManager();
            var shown = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            alert.PropertyChanged += (s, e) => { if (alert.IsAlertDialogVisible) shown.TrySetResult(true); };
            var update = new FirmwareUpdateHaloXViewModel { CustomBeforeFWUpdateDialog = dialog, CustomAlertDialog = alert, CustomRecoveryModeDialog = dialog };
            await update.Start(transmitter.Product);
            SimulatedDesktopUpdater.NextFailure = DesktopUpdaterStatus.MouseFirmwareUpdateFailed;
            var unloaded = _fixture.Outcomes<UnloadProductWorkflow>(2);

            update.OnAppearing();

            Assert.True(await shown.Task.WaitAsync(ProductFixture.Timeout));
            Assert.Equal(Localized.FWUpdateGeneralError, alert.BodyTxt);
            // While the user reads it, the updater's unloads of both units end.
            await unloaded;
            update.CustomAlertDialog = dialog;
            await TryAgainUpdatesOnce(transmitter, dialog, () => alert.OkClickedCommand.Execute(null));
        }

        // Presses Try again: the update runs once more, to its end (the completion dialog, the dongle on 1.3.0).
        async Task TryAgainUpdatesOnce(Loaded<HaloXTXProduct> transmitter, Dialogs dialog, Action tryAgain)
        {
            var updates = 0;
            EventHandler<WorkflowStartedEventArgs> started = (s, e) => updates += e.Workflow is UpdateHaloWorkflow ? 1 : 0;
            _fixture.Workflows.Started += started;
            OnMain(tryAgain);
            Assert.Equal(Localized.FirmwareUpdateCompleted, await dialog.Shown.Task.WaitAsync(TimeSpan.FromSeconds(60)));
            _fixture.Workflows.Started -= started;
            Assert.Equal(1, updates);
            Assert.Equal("1.3.0", transmitter.Device<SimulatedHalo>().FirmwareVersion.ToString());
        }

        [Fact]
        public async Task SoftwareUpdateDownloadsTheInstallerAndHandsItToTheInstaller()
        {
            using var server = StartServer();
            var finished = new TaskCompletionSource<UpdateDownloadSWWorkflowOutput>();
            EventHandler<WorkflowFinishedEventArgs> onFinished = (s, e) => finished.TrySetResult(e.Output as UpdateDownloadSWWorkflowOutput);
            _fixture.Workflows.Finished += onFinished;
            try
            {
                _fixture.Workflows.Run(new UpdateSWWorkflow(new UpdateSWWorkflowInput(NATIVE_PLATFORM.WPF)));
                var output = await finished.Task.WaitAsync(ProductFixture.Timeout);

                RENNONORLocator.Instance.Resolve<IInstallerExternal>().InstallExternal(output.FullPath);

                Assert.Equal(output.FullPath, InstallExternal.Installed.Last());
                Assert.StartsWith("Audio Hub 2.0.0 installer", File.ReadAllText(output.FullPath));
            }
            finally
            {
                _fixture.Workflows.Finished -= onFinished;
            }
        }

        [Fact]
        public async Task SoftwareUpdateWithTheServerDownShowsTheErrorAndInstallsNothing()
        {
            var dialog = new Dialogs();
            var update = new SoftwareUpdateViewModel { CustomAlertDialog = dialog };
            var installed = InstallExternal.Installed.Count;

            update.OnAppearing();

            Assert.Equal(Localized.Error, await dialog.Shown.Task.WaitAsync(ProductFixture.Timeout));
            Assert.Equal(Localized.FWUpdateGeneralError, dialog.BodyTxt);
            Assert.Equal(installed, InstallExternal.Installed.Count);
        }

        // The server has a newer app version (2.0.0; the app runs 1.0.0) of high priority:
        // once the landing page has loaded the Halo, its software alert offers it with its release notes (Later
        // too), and Update opens the software update screen (whose download reaches the installer: above).
        [Fact]
        public Task NewerAppVersionShowsTheLandingsAlertWhoseUpdateOpensTheUpdateScreen() => OnTheLanding(StartServer, async landing =>
        {
            var alert = await landing.Alert();
            Assert.Equal(Localized.SoftwareUpdate, alert.HeaderTxt);
            Assert.Equal(Localized.Later, alert.SecondaryTxt);
            Assert.Equal("-Firmware updates for Halo X and Halo P", alert.TextAreaTxt.Single().ReleaseTextRow);

            OnMain(() => alert.OkClickedCommand.Execute(null));

            var (opened, _) = await landing.Navigated.Called("NavigateToAsync").WaitAsync(ProductFixture.Timeout);
            Assert.Equal(typeof(SoftwareUpdateViewModel), opened.GetGenericArguments().Single());
        });

        // Later on the landing's software alert goes on to the home screen with the priority
        // and the notes, where the new version's icon shows and opens the software prompt with the notes.
        [Fact]
        public Task LaterOnTheLandingsAlertGoesHomeWhoseIconOffersTheUpdate() => OnTheLanding(StartServer, async landing =>
        {
            var alert = await landing.Alert();
            OnMain(() => alert.SecondaryClickedCommand.Execute(null));
            var (_, resigned) = await landing.Resigned.Called("OnViewModelResigned").WaitAsync(ProductFixture.Timeout);
            var home = new HomeHaloXViewModel();
            await home.Start(Tuple.Create((Product)resigned[0], (FW_RELEASE_PRIORITY)resigned[1], (ReleaseNotes)resigned[2]));

            OnMain(() => home.SWUpdateAlertDialogClickedCommand.Execute(null));
            var prompt = home.SoftwareUpdateAlertDialog;
            Leave(home);

            Assert.True(home.SwUpdateIsVisible);
            Assert.True(prompt.IsAlertDialogVisible);
            Assert.Equal("-Firmware updates for Halo X and Halo P", prompt.TextAreaTxt.Single().ReleaseTextRow);
        });

        // With the server down the landing goes on to the home screen, with no software offer.
        [Fact]
        public Task WithTheServerDownTheLandingGoesHomeWithNoSoftwareOffer() => OnTheLanding(() => null, async landing =>
        {
            var (_, resigned) = await landing.Resigned.Called("OnViewModelResigned").WaitAsync(ProductFixture.Timeout);

            Assert.Equal(FW_RELEASE_PRIORITY.NONE, (FW_RELEASE_PRIORITY)resigned[1]);
            Assert.Null(resigned[2]);
            Assert.Null(landing.CustomSWAlertDialog);
        });

        // The landing page on the desktop (its platform) loading the plugged-in Halo X (loaded and unloaded first,
        // as when its home screen has closed), with the server started or not; its navigation is recorded.
        async Task OnTheLanding(Func<Server> startServer, Func<RecordedLanding, Task> test)
        {
            var platform = GlobalState.Instance.PlatformInfo;
            GlobalState.Instance.PlatformInfo = new PlatformInfo(NATIVE_PLATFORM.WPF);
            using var server = startServer();
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var unloaded = _fixture.Outcomes<UnloadProductWorkflow>();
            halo.Product.Unload();
            await unloaded;
            var landing = new RecordedLanding();
            try
            {
                OnMain(landing.OnAppearing);
                await test(landing);
            }
            finally
            {
                GlobalState.Instance.PlatformInfo = platform;
            }
        }

        sealed class RecordedLanding : LandingViewModel
        {
            readonly TaskCompletionSource<bool> _alertShown = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

            public RecordedLanding()
            {
                CSNavigation = Recorder.Create();
                ViewModelResignedService = DispatchProxy.Create<IViewModelResignedService, Recorder>();
                InitAlertSWDialogIsVisibleAction(visible => _alertShown.TrySetResult(visible));
            }

            public Recorder Navigated => Recorder.Of(CSNavigation);

            public Recorder Resigned => (Recorder)(object)ViewModelResignedService;

            public async Task<CustomAlertDialogManager> Alert()
            {
                Assert.True(await _alertShown.Task.WaitAsync(ProductFixture.Timeout));
                return (CustomAlertDialogManager)CustomSWAlertDialog;
            }
        }

        // The TB app (its own process, as in StartTests) with the server: a newer firmware pops up a prompt on
        // the Viper home (and the S700v2 P's, whose PID comes from its running firmware), whose Learn more (the
        // host presses a popup's last button) opens the app link; a
        // plugged-in Elite 800 (unsupported) pops up the offer of its own app, whose OK opens the store.
        [Theory]
        [InlineData("viper-x", "[essentials] open https://www.example.com/app")]
        [InlineData("s700v2-p", "[essentials] open https://www.example.com/app")]
        [InlineData("elite800-rx", "[platform] open https://play.google.com/store/apps/details?id=com.example.e800app")]
        public void MobilePromptOpensWhereTheUpdateIs(string device, string opened)
        {
            var dir = Path.Combine(Path.GetTempPath(), "rennonor-update-" + Guid.NewGuid().ToString("N"));
            var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            foreach (var arg in new[] { Path.Combine(AppContext.BaseDirectory, "RENNONOR.Host.dll"), "--app", "tb", "--device", device, "--firmware-server" })
                start.ArgumentList.Add(arg);
            start.Environment["RENNONOR_HOST_DIR"] = dir;
            start.Environment["XAMARIN_ESSENTIALS_PREFERENCES"] = Path.Combine(dir, "preferences.json");
            var lines = new BlockingCollection<string>();
            using var host = new Process { StartInfo = start };
            host.OutputDataReceived += (s, e) => { };
            host.ErrorDataReceived += (s, e) => { if (e.Data != null) lines.Add(e.Data); };
            host.Start();
            host.BeginOutputReadLine();
            host.BeginErrorReadLine();
            try
            {
                var deadline = DateTime.UtcNow.AddSeconds(60);
                string line = null;
                while (line != opened && DateTime.UtcNow < deadline)
                    lines.TryTake(out line, TimeSpan.FromSeconds(1));
                Assert.Equal(opened, line);
            }
            finally
            {
                host.StandardInput.Close();
                if (!host.WaitForExit(60000))
                    host.Kill(true);
                Directory.Delete(dir, true);
            }
        }

        // The user at the desktop dialogs: reports the first dialog shown after the pre-update warning and,
        // when asked to, presses that warning's Update button.
        sealed class Dialogs : ICustomAlertDialog, ICustomRecoveryModeDialog, IAlertCustomDialog
        {
            public readonly TaskCompletionSource<string> Shown = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
            public bool PressUpdate;
            Action<bool> _update;
            public bool IsAlertDialogVisible { get; set; }
            public bool IsSecondaryButtonVisible { get; set; }
            public string OkTxt { get; set; }
            public string SecondaryTxt { get; set; }
            public string HeaderTxt { get; set; }
            public string BodyTxt { get; set; }
            public string CaptionTxt { get; set; }
            public bool IsTextAreaTxtVisible { get; set; }
            public List<ReleaseNoteRow> TextAreaTxt { get; set; }
            public string InputTxtPlaceholder { get; set; }
            public string InputTxt { get; set; }
            public bool IsInputTxtVisible { get; set; }
            public bool IsRecoveryModeDialogVisible { get; set; }
            public bool IsTransmitter { get; set; }
            public bool IsAlertCustomDialogVisible { get; set; }
            public Action<bool> ShowAction { get; set; }

            public void BuildSimpleDialog(string headerTxt, string bodyTxt, string okTxt, List<ReleaseNoteRow> textAreaTxt = null, Action<bool> okAction = null, string secondaryTxt = null, Action<bool> secondaryAction = null, Action<bool> easterEggsAction = null, string captionTxt = null)
            {
                HeaderTxt = headerTxt;
                BodyTxt = bodyTxt;
                SecondaryTxt = secondaryTxt;
                TextAreaTxt = textAreaTxt;
            }

            public void BuildTextAreaSimpleDialog(string headerTxt, string bodyTxt, string okTxt, Action<object> okAction, List<ReleaseNoteRow> textAreaTxt = null, string secondaryTxt = null, Action<bool> secondaryAction = null, Action<bool> easterEggsAction = null) => HeaderTxt = headerTxt;

            public void BuildSimpleDialog(string headerTxt, string okTxt, string inputTxt, string inputTxtPlaceholder, Action<string> okAction, List<ReleaseNoteRow> textAreaTxt = null, string secondaryTxt = null, Action<bool> secondaryAction = null, Action<bool> easterEggsAction = null) => HeaderTxt = headerTxt;

            public void BuildRecoveryModeDialog(bool isTransmitter, Action<bool> tryAgainAction, Action<bool> easterEggsAction = null) => HeaderTxt = "recovery mode";

            public void BuildAlertCustomDialog(string title, string subtitle, string description, string imageSource, string buttonText, Action<bool> updateAction, Action<bool> easterEggsAction = null) => _update = updateAction;

            public void Show()
            {
                if (_update != null)
                {
                    var update = _update;
                    _update = null;
                    if (PressUpdate)
                        update(true);
                    return;
                }
                Shown.TrySetResult(HeaderTxt);
            }

            public void Close() { }

            public void Clear() { }
        }
    }
}
