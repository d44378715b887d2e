using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Hotkeys;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Atlas;
using RENNONOR.Core.Products.Atlas.Workflows;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.EventArgs;
using RENNONOR.Host.Platform.Devices;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Atlas;
using RENNONOR.Tests.Support;
using Xamarin.Forms;
using Xunit;
using Version = RENNONOR.Core.Products.Version;

namespace RENNONOR.Tests
{
    /// <summary>
    /// The Atlas products (Dagger, Longbow) loaded over simulated headsets, as the desktop host joins them.
    /// </summary>
    [Collection(ProductCollection.Name)]
    public class AtlasTests : IDisposable
    {
        readonly ProductFixture _fixture;
        readonly List<IDisposable> _loaded = new List<IDisposable>();

        public AtlasTests(ProductFixture fixture) => _fixture = fixture;

        [Fact]
        public async Task DaggerLoadsItsWindowsAudioWithoutWritingToItsPresenceOnlyHID()
        {
            var dagger = SimulatedAtlas.Dagger();
            dagger.Audio.SetPlaybackVolume(0.25f);
            dagger.Audio.SetMicMuted(true);

            var product = await Load<DaggerProduct>(dagger);

            Assert.Equal(0.25f, product.MasterVolumeLevel, 3);
            Assert.True(product.MicMuteEnabled);
            Assert.Equal("47.38.8", product.FirmwareVersion.ToString());
            Assert.Empty(dagger.ReceivedFrames);
        }

        [Fact]
        public async Task LongbowLoadsItsFirmwareVersionOverDIAGAndItsWindowsAudio()
        {
            var longbow = SimulatedAtlas.LongbowTX();
            longbow.FirmwareVersion = new Version { Major = 2, Minor = 5, Release = 9 };
            longbow.Audio.SetMicVolume(0.4f);

            var product = await Load<LongbowTXProduct>(longbow);

            Assert.Equal("2.5.9", product.FirmwareVersion.ToString());
            Assert.Equal(0.4f, product.MicVolumeLevel, 3);
        }

        [Fact]
        public async Task Win32AudioSettingIsAppliedAndReadBack()
        {
            var longbow = SimulatedAtlas.LongbowTX();
            var product = await Load<LongbowTXProduct>(longbow);

            var applied = AppliedSetting(product);
            product.MasterVolumeLevel = 0.3f;

            await applied;
            Assert.Equal(0.3f, longbow.Audio.PlaybackVolume, 3);
            Assert.Equal(0.3f, product.MasterVolumeLevel, 3);
        }

        [Fact]
        public async Task DIAGSwitchReachesTheHeadsetWithItsX2Config()
        {
            var longbow = SimulatedAtlas.LongbowTX();
            var product = await Load<LongbowTXProduct>(longbow);
            var ended = _fixture.Outcomes<ApplySettingWorkflow>();

            product.MicMonitoringEnabled = true;

            await Until(() => longbow.State.MicMonitorEnabled);
            // [0xDD, size 7, group 6, config 0x0D (mic monitor), on]
            Assert.Contains(longbow.ReceivedFrames, frame => frame.Take(5).SequenceEqual(new byte[] { 0xDD, 0x07, 0x06, 0x0D, 0x01 }));
            // Its read-back (Windows' sidetone) never shows the switch: the apply ends only after its verify
            // retries, and must not outlive the test (the next load's queue clearing cannot cancel it).
            await ended;
        }

        [Fact]
        public async Task ReplyWithoutTheAtlasStatusFailsTheSettingAndRestoresItsValue()
        {
            var longbow = SimulatedAtlas.LongbowTX();
            var product = await Load<LongbowTXProduct>(longbow);
            var failed = FailedSetting(product);

            // The generic DIAG success status is not Atlas' 0x83.
            longbow.FailNextReply(SimulatedDIAGHeadset.STATUS_SUCCESS);
            product.MicMonitoringEnabled = true;

            var failure = await failed;
            Assert.Equal(RENNONOR.Core.Error.CODE.IO, failure.Error.Code);
            await Until(() => !product.MicMonitoringEnabled);
            Assert.False(longbow.State.MicMonitorEnabled);
        }

        // No reset waits for a task that never ends: the restore takes moments, not a task's timeout.
        [Fact]
        public async Task RestoreDefaultsResetsTheWindowsAudioAndReportsIt()
        {
            var longbow = SimulatedAtlas.LongbowTX();
            longbow.Audio.SetMicVolume(0.2f);
            longbow.Audio.SetMicMuted(true);
            var product = await Load<LongbowTXProduct>(longbow);
            var restored = Finished<RestoreLongbowDefaultsWorkflow>(product, TimeSpan.FromSeconds(5));

            product.RestoreDefaults();

            await restored;
            Assert.Equal(0.75f, longbow.Audio.MicVolume, 3);
            Assert.False(longbow.Audio.MicMuted);
            Assert.Equal(0.75f, longbow.Audio.SidetoneVolume, 3);
            Assert.Equal(0.75f, product.MicVolumeLevel, 3);
            Assert.False(product.MicMuteEnabled);
        }

        [Fact]
        public async Task LongbowTransmitterReportsItsReceiverConnectionAndBattery()
        {
            var longbow = SimulatedAtlas.LongbowTX();
            var product = await Load<LongbowTXProduct>(longbow);

            longbow.LinkHeadset(true);
            await Until(() => product.IsRXConnected);

            longbow.LinkHeadset(false);
            await Until(() => !product.IsRXConnected);

            // A battery report (level 3 of 5) comes from a headset on the air.
            longbow.ReportBattery(3);
            await Until(() => product.IsRXConnected && product.BatteryInfo != null);
            Assert.Equal(0.6f, product.BatteryInfo.PercentFull, 3);
        }

        // The Atlas home runs over the landing's fake load (a debug run mode): over a headset its MaxxAudio
        // settings (boosts, SHH, chat boost, equalizers) never arrive, the Core having no way to them.
        [Fact]
        public async Task DashboardSwitchOnTheAtlasHomeSetsTheProduct()
        {
            var product = FakeLoaded<LongbowTXProduct>();
            var home = await Home(product);
            var shh = product.SHHEnabled;

            home.IsSuperhumanHearingOn = !shh;

            Assert.Equal(!shh, product.SHHEnabled);
        }

        // The dashboard's noise gate threshold slider reads back its pick, held for the
        // headset between -140 (0) and -30 (1).
        [Fact]
        public async Task NoiseGateThresholdPickOnTheAtlasHomeReadsBack()
        {
            var product = FakeLoaded<DaggerProduct>();
            var home = await Home(product);

            home.MicrophoneNoiseGateThresholdIntensity = 0.2f;

            Assert.Equal(0.2f, product.MicNoiseGateThreshold, 3);
            var held = typeof(AtlasProduct).GetField("_micNoiseGateThresholdSetting", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(product);
            Assert.Equal(-118.0, (double)held.GetType().GetProperty("SerializedThreshold").GetValue(held), 3);
        }

        // The Advanced audio tab's band writes the selected path's MaxxAudio equalizer, keeping the other bands.
        [Fact]
        public async Task TenBandEqualizerBandWritesTheSelectedMaxxAudioEqualizer()
        {
            var product = FakeLoaded<DaggerProduct>();
            var home = await Home(product);
            var chat = product.ChatEqualizer;
            home.EQClickedCommand.Execute("CHAT");

            home.Band1_0K = 0.9f;

            Assert.Equal(0.9f, product.ChatEqualizer.Band_1K);
            Assert.Equal(chat.Band_63M, product.ChatEqualizer.Band_63M);
            Assert.Equal(chat.Band_16K, product.ChatEqualizer.Band_16K);
        }

        // The hotkeys tab assigns a combination as its HotkeyControl does: validate (registers it), then the key.
        [Fact]
        public async Task HotkeyAssignedOnTheAtlasHomeIsStoredForTheHeadset()
        {
            var product = FakeLoaded<DaggerProduct>();
            var home = await Home(product);
            var modifiers = new List<KeyModifiers> { KeyModifiers.Control, KeyModifiers.Shift };

            Assert.True(home.ValidateCommand(HotkeysFunction.MIC_MUTE, "M", modifiers));
            home.MicMuteKeyModifiers = modifiers;
            home.MicMuteKey = "M";

            Assert.Equal("M", product.MicMuteMacro.Item1);
            Assert.Equal(modifiers, product.MicMuteMacro.Item2);
        }

        // The Longbow header's auto shut-off pick (its wheel and button picks have no product member to reach).
        [Fact]
        public async Task LongbowAutoShutOffPickOnTheAtlasHomeSetsTheProduct()
        {
            var product = FakeLoaded<LongbowTXProduct>();
            var home = await Home(product);
            var pick = home.AutoShutOffAction.FunctionList.First(option => (AUTO_SHUTOFF_TIME)option.Type != product.AutoShutoffTime);

            home.AutoShutOffAction.FunctionMode = pick;

            Assert.Equal((AUTO_SHUTOFF_TIME)pick.Type, product.AutoShutoffTime);
        }

        // Each row of the dashboard's NX, SHH and chat boost mode pickers and the Longbow auto shut-off
        // picker shows its label, and its pick holds the mode's byte (the modes' 0 to 2, ONE_HOUR 2 and DISABLED 1).
        [Fact]
        public async Task ModePickersOnTheAtlasHomeNameEachRowAndPickItsByte()
        {
            var product = FakeLoaded<LongbowTXProduct>();
            var home = await Home(product);
            var pickers = new (ObservableCollection<Option<byte>> Rows, Action<Option<byte>> Pick, Func<byte> Held, byte[] Bytes)[]
            {
                (home.NXAction.FunctionList, row => home.NXAction.FunctionMode = row, () => (byte)product.NXMode, new byte[] { 0, 1, 2 }),
                (home.SHHAction.FunctionList, row => home.SHHAction.FunctionMode = row, () => (byte)product.SHHMode, new byte[] { 0, 1, 2 }),
                (home.ChatBoostAction.FunctionList, row => home.ChatBoostAction.FunctionMode = row, () => (byte)product.ChatBoostMode, new byte[] { 0, 1, 2 }),
                (home.AutoShutOffAction.FunctionList, row => home.AutoShutOffAction.FunctionMode = row, () => (byte)product.AutoShutoffTime, new byte[] { 2, 1 }),
            };

            foreach (var (rows, pick, held, bytes) in pickers)
            {
                Assert.Equal(bytes, rows.Select(row => row.Type));
                foreach (var row in rows)
                {
                    Assert.False(string.IsNullOrWhiteSpace(row.Name));
                    pick(row);
                    Assert.Equal(row.Type, held());
                }
            }
        }

        // The settings dialog's head size shows in inches in inch mode, and what is typed there is
        // stored in the product's cm.
        [Fact]
        public async Task HeadSizeTypedInInchesOnTheAtlasHomeIsStoredInCentimetres()
        {
            var product = FakeLoaded<DaggerProduct>();
            var home = await Home(product);

            home.InchButtonClickedCommand.Execute(null);
            Assert.Equal(product.NXHeadCircumference / 2.54, double.Parse(home.HeadCircumference), 1);
            home.HeadCircumference = "22";
            home.DialogSettingsCloseClickedCommand.Execute(null);

            Assert.Equal(55.9f, product.NXHeadCircumference, 3);
        }

        // The settings dialog's Restore on a fake-loaded product reports its mock settings
        // (levels drawn below 1) at once, as its apply skips the device, instead of failing "not connected".
        [Fact]
        public async Task RestoreOnAFakeLoadedAtlasHomeBringsItsMockSettingsBack()
        {
            var product = FakeLoaded<LongbowTXProduct>();
            var home = await Home(product);
            home.MasterVolumeIntensity = 1f;

            home.RestoreButtonClickedCommand.Execute(null);

            Assert.True(home.MasterVolumeIntensity < 1f);
            Assert.Equal(product.MasterVolumeLevel, home.MasterVolumeIntensity);
        }

        #region Setup

        // Each test's headsets are pulled out after it, so the next test's Windows audio is its own.
        public void Dispose() => _loaded.ForEach(loaded => loaded.Dispose());

        async Task<T> Load<T>(SimulatedAtlas device) where T : Product, new()
        {
            var loaded = await _fixture.Load<T>(device);
            _loaded.Add(loaded);
            return loaded.Product;
        }

        // As the landing's FakeLoadClickedCommand loads it.
        static T FakeLoaded<T>() where T : AtlasProduct, new()
        {
            var product = new T();
            product.Load(updateFW: true, activateUpdate: false, startDiscovery: true);
            return product;
        }

        // The Atlas home as the navigation starts it on a loaded product (the host's hotkeys and build info).
        static async Task<HomeAtlasViewModel> Home(AtlasProduct product)
        {
            GlobalState.Instance.BuildInfo ??= DependencyService.Get<IBuildInfo>();
            var home = new HomeAtlasViewModel();
            await home.Start(product);
            return home;
        }

        static Task<WorkflowFinishedEventArgs> AppliedSetting(Product product) => Finished<ApplySettingWorkflow>(product, TimeSpan.FromSeconds(10));

        static Task<WorkflowFinishedEventArgs> Finished<TWorkflow>(Product product, TimeSpan timeout) where TWorkflow : Workflow
        {
            var done = new TaskCompletionSource<WorkflowFinishedEventArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
            product.WorkflowManager.Finished += (s, e) => { if (e.Workflow is TWorkflow) done.TrySetResult(e); };
            product.WorkflowManager.Failed += (s, e) => { if (e.Workflow is TWorkflow) done.TrySetException(new Exception($"{e.FailedTask?.GetType().Name}: {e.Error}")); };
            return done.Task.WaitAsync(timeout);
        }

        static Task<WorkflowFailedEventArgs> FailedSetting(Product product)
        {
            var done = new TaskCompletionSource<WorkflowFailedEventArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
            product.WorkflowManager.Finished += (s, e) => { if (e.Workflow is ApplySettingWorkflow) done.TrySetException(new Exception("The setting was applied.")); };
            product.WorkflowManager.Failed += (s, e) => { if (e.Workflow is ApplySettingWorkflow) done.TrySetResult(e); };
            return done.Task.WaitAsync(TimeSpan.FromSeconds(10));
        }

        static async Task Until(Func<bool> condition)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.Elapsed > TimeSpan.FromSeconds(10))
                    throw new TimeoutException("The condition did not come true.");
                await Task.Delay(20);
            }
        }

        #endregion
    }
}
