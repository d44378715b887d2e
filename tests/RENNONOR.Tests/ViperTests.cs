using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Viper;
using RENNONOR.Core.Products.Viper.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Storage;
using RENNONOR.Core.ViewModel;
using RENNONOR.Host.Platform.Devices;
using RENNONOR.Tests.Support;
using Xunit;
using Version = RENNONOR.Core.Products.Version;

namespace RENNONOR.Tests
{
    /// <summary>
    /// Viper X / Viper P loaded through the real product over a simulated amp, with the TB app's
    /// ViperStateManager behind the persistent state (ProductFixture).
    /// </summary>
    [Collection(ProductCollection.Name)]
    public class ViperTests : IDisposable
    {
        readonly ProductFixture _fixture;
        IDisposable _loaded;

        public ViperTests(ProductFixture fixture) => _fixture = fixture;

        public void Dispose() => _loaded?.Dispose();

        /// <summary>
        /// A new product of that type over a new amp, loaded; no custom EQs or colours saved yet, as on
        /// a fresh install.
        /// </summary>
        async Task<T> Load<T>(SimulatedViper amp) where T : ViperProduct, new()
        {
            foreach (var key in new[] { "ViperGameCustomEQs", "ViperStreamCustomEQs", "ViperLEDColors" })
                Xamarin.Essentials.Preferences.Remove(key);
            var loaded = await _fixture.Load<T>(amp);
            _loaded = loaded;
            return loaded.Product;
        }

        /// <summary>
        /// Runs the change and waits for the product's next apply workflow to end; its output when it
        /// finished, null when it failed.
        /// </summary>
        static async Task<WorkflowOutput> Apply(Product product, Action change)
        {
            var manager = RENNONORLocator.Instance.Resolve<IWorkflowManager>();
            var done = new TaskCompletionSource<WorkflowOutput>(TaskCreationOptions.RunContinuationsAsynchronously);
            bool Mine(Workflow w) => (w.Input as ApplySettingWorkflowInput)?.Product == product || (w.Input as ApplyMCUModeWorkflowInput)?.Product == product;
            EventHandler<Core.Products.Workflows.EventArgs.WorkflowFinishedEventArgs> finished = (s, e) => { if (Mine(e.Workflow)) done.TrySetResult(e.Output); };
            EventHandler<Core.Products.Workflows.EventArgs.WorkflowFailedEventArgs> failed = (s, e) => { if (Mine(e.Workflow)) done.TrySetResult(null); };
            manager.Finished += finished;
            manager.Failed += failed;
            try
            {
                change();
                return await done.Task.WaitAsync(TimeSpan.FromSeconds(20));
            }
            finally
            {
                manager.Finished -= finished;
                manager.Failed -= failed;
            }
        }

        [Fact]
        public async Task ViperXLoadsTheAmpsSettingsAndFirmware()
        {
            var amp = SimulatedViper.ViperX();
            amp.FirmwareVersion = new Version { Major = 1, Minor = 2, Release = 3 };
            amp.State.MicMonitorLevel = 7;
            amp.State.ChatBoostEnabled = true;
            amp.State.LEDMode = LED_MODE.STEALTH;
            amp.State.Game.SelectMode(AUDIO_PRESET_MODE.MOVIE);

            var viper = await Load<ViperXProduct>(amp);

            Assert.True(viper.IsLoaded);
            Assert.Equal("1.2.3", $"{viper.FirmwareVersion.Major}.{viper.FirmwareVersion.Minor}.{viper.FirmwareVersion.Release}");
            Assert.Equal(0.7f, viper.MicMonitorLevel, 3);
            Assert.True(viper.ChatBoostEnabled);
            Assert.Equal(LED_MODE.STEALTH, viper.LEDMode);
            Assert.Equal(MCU_MODE.VIPERX_XBOX, viper.MCUMode);
            Assert.Equal(AUDIO_PRESET_MODE.MOVIE, viper.GamePreset.Mode);
        }

        /// <summary>
        /// One setting per Viper message class, each applied through the product, read back and
        /// found on the amp.
        /// </summary>
        [Fact]
        public async Task ViperPAppliesEachSettingAndReadsItBack()
        {
            var amp = SimulatedViper.ViperP();
            var viper = await Load<ViperPProduct>(amp);
            var s = amp.State;

            var cases = new List<(string name, Action change, Func<bool> onAmp)>
            {
                ("chat boost (0xB8)", () => viper.ChatBoostEnabled = true, () => s.ChatBoostEnabled),
                ("SHH (generic 0xB8)", () => viper.SHHEnabled = true, () => s.SHHEnabled),
                ("noise gate (generic 0xB8)", () => viper.MicNoiseGateEnabled = true, () => s.MicNoiseGateEnabled),
                ("game/chat mix (generic 0x98)", () => viper.GameChatMix = 0.3f, () => s.GameChatMix == 30),
                ("mic monitor (0x98)", () => viper.MicMonitorLevel = 0.9f, () => s.MicMonitorLevel == 9),
                ("tones (0x98)", () => viper.TonesLevel = 0.2f, () => s.TonesLevel == 2),
                ("voice prompts (0x98)", () => viper.VoicePromptsLevel = 1f, () => s.VoicePromptsLevel == 7),
                ("stream out game (0x98)", () => viper.StreamOutGameLevel = 0.25f, () => s.StreamOutGameLevel == 4),
                ("stream out mic (0x98)", () => viper.StreamOutMicLevel = 0.75f, () => s.StreamOutMicLevel == 12),
                ("game preset (0x85)", () => viper.GamePreset = new AudioPreset(AUDIO_PRESET_MODE.GAME), () => s.Game.Mode == AUDIO_PRESET_MODE.GAME),
                ("stream preset (0x85)", () => viper.StreamPreset = new AudioPreset(AUDIO_PRESET_MODE.MUSIC), () => s.Stream.Mode == AUDIO_PRESET_MODE.MUSIC),
                ("surround (0x88)", () => viper.SurroundPresetMode = SURROUND_PRESET_MODE.MOVIE, () => s.SurroundPresetMode == SURROUND_PRESET_MODE.MOVIE),
                ("LED mode (0xBB)", () => viper.LEDMode = LED_MODE.AUDIO_METERING, () => s.LEDMode == LED_MODE.AUDIO_METERING),
                ("LED brightness (0xBB)", () => viper.LEDBrightness = 1f, () => s.LEDBrightness == 15),
                ("LED colour (0xBB)", () => viper.LEDColor = new LEDColor(1f, 0.5f, 0f, "Amber"), () => s.LEDColor.R == 255 && s.LEDColor.G == 128 && s.LEDColor.B == 0 && s.LEDColor.NameKey != 0),
                ("MCU mode (0xA1)", () => viper.MCUMode = MCU_MODE.VIPERP_PC, () => s.MCUMode == MCU_MODE.VIPERP_PC),
            };
            foreach (var (name, change, onAmp) in cases)
            {
                var output = await Apply(viper, change);
                Assert.True(output != null, name + ": the apply workflow failed");
                Assert.True(onAmp(), name + ": not on the amp");
            }

            Assert.Equal(SURROUND_PRESET_MODE.MOVIE, viper.SurroundPresetMode);
            Assert.Equal("Amber", viper.LEDColor.Name);
            // The MCU mode frame as the amp read it: [0xA1, dst HEADSET, src USB, sub SET_MCU_MODE, mode].
            Assert.Contains(amp.ReceivedFrames, f => f[0] == 0xA1 && f[1] == 0x03 && f[2] == 0x01 && f[3] == 0x01 && f[4] == (byte)MCU_MODE.VIPERP_PC);
        }

        /// <summary>
        /// Creating a custom game preset (start, preview, name, commit): the amp ends on the EQ's
        /// bands under the key the app gave it, the app keeps the EQ under that key, and the product
        /// reports it as the game preset.
        /// </summary>
        [Fact]
        public async Task ViperXStoresACustomGamePresetOnTheAmp()
        {
            var amp = SimulatedViper.ViperX();
            var viper = await Load<ViperXProduct>(amp);
            var preset = new AudioPreset(new CustomEQ(high: 1f, mid: 0.5f, low: 0.25f));

            viper.StartCustomEQGamePresetCreationTransaction();
            Assert.NotNull(await Apply(viper, () => viper.PreviewCustomEQGamePreset(preset)));
            Assert.Equal(AUDIO_PRESET_MODE.CUSTOM_EQ, amp.State.Game.Mode);
            Assert.Equal(0, amp.State.Game.CustomEQNameKey);
            preset.CustomEQ.Name = "Night";
            Assert.NotNull(await Apply(viper, () => viper.CommitCustomEQGamePresetCreationTransaction(preset)));

            var onAmp = amp.State.Game.CustomEQ;
            Assert.Equal(new byte[] { 16, 32, 64 }, new[] { onAmp.Low, onAmp.Mid, onAmp.High });
            Assert.NotEqual(0, onAmp.NameKey);
            Assert.Same(onAmp, amp.State.Game.SavedCustomEQs[onAmp.NameKey]);
            var saved = Assert.Single(RENNONORLocator.Instance.Resolve<IPersistentState>().GetViperGameCustomEQs());
            Assert.Equal(onAmp.NameKey, saved.NameKey);
            Assert.Equal("Night", viper.GamePreset.CustomEQ.Name);
            Assert.Contains(viper.AllGamePresets, p => p.CustomEQ?.Name == "Night");
        }

        /// <summary>
        /// A custom game EQ without a name (key 0) given to the property is neither stored nor
        /// applied: the product goes on reporting the preset it had.
        /// </summary>
        [Fact]
        public async Task AnUnnamedCustomGamePresetIsNotApplied()
        {
            var amp = SimulatedViper.ViperX();
            amp.State.Game.SelectMode(AUDIO_PRESET_MODE.MOVIE);
            var viper = await Load<ViperXProduct>(amp);

            viper.GamePreset = new AudioPreset(new CustomEQ(1f, 0.5f, 0.25f, null, 0));

            Assert.Equal(AUDIO_PRESET_MODE.MOVIE, viper.GamePreset.Mode);
            Assert.Empty(RENNONORLocator.Instance.Resolve<IPersistentState>().GetViperGameCustomEQs());
        }

        /// <summary>
        /// The amp refuses a level beyond its range on every attempt: the apply workflow fails and
        /// the product snaps back to the value it last read.
        /// </summary>
        [Fact]
        public async Task ARefusedSettingFailsAndRestoresTheLastKnownValue()
        {
            var amp = SimulatedViper.ViperX();
            amp.State.TonesLevel = 4;
            var viper = await Load<ViperXProduct>(amp);

            var output = await Apply(viper, () => viper.TonesLevel = 2f);

            Assert.Null(output);
            Assert.Equal(4, amp.State.TonesLevel);
            Assert.Equal(0.4f, viper.TonesLevel, 3);
        }

        /// <summary>
        /// A Viper P amp that, once told to, rejects every firmware version (heartbeat) request at
        /// once.
        /// </summary>
        class HeartbeatRejectingViper : SimulatedViper
        {
            public volatile bool RejectHeartbeats;

            public HeartbeatRejectingViper() : base(ViperModel.ViperP, USB_PID.VIPERP_APP, "Simulated Viper P") { }

            protected override DIAGAnswer Answer(DIAGRequest request) =>
                RejectHeartbeats && request.Command == 0x82 ? DIAGAnswer.Failure() : base.Answer(request);
        }

        /// <summary>
        /// After an MCU mode change the amp rejects each heartbeat at once: the wait ends after its
        /// two seconds, the mode workflow fails and the app stops pinging the amp.
        /// </summary>
        [Fact]
        public async Task ModeChangeFailsAndStopsPingingWhenEveryHeartbeatIsRejected()
        {
            var amp = new HeartbeatRejectingViper();
            var viper = await Load<ViperPProduct>(amp);
            amp.RejectHeartbeats = true;
            int Pings() => amp.ReceivedFrames.Count(f => f[0] == 0x82);

            var clock = System.Diagnostics.Stopwatch.StartNew();
            var output = await Apply(viper, () => viper.MCUMode = MCU_MODE.VIPERP_PC);
            clock.Stop();
            int pingsAtFailure = Pings();
            await Task.Delay(1000);

            Assert.Null(output);
            Assert.True(clock.ElapsedMilliseconds < 6000, $"the mode workflow failed after {clock.ElapsedMilliseconds} ms");
            Assert.Equal(pingsAtFailure, Pings());
        }
    }
}
