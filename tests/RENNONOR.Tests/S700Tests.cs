using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.S700v1;
using RENNONOR.Core.Products.S700v1.Workflows;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Core.Products.S700v2.Quick7MPP;
using RENNONOR.Core.Products.S700v2.Quick7MXP;
using RENNONOR.Core.Products.Viper;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Host.Platform.Devices;
using RENNONOR.Tests.Support;
using Xunit;
using static RENNONOR.Core.Products.S700v2.IOMessages.DIAG.Constants;

namespace RENNONOR.Tests
{
    // The S700v1, S700v2 and Quick7 products of the TB app over simulated headsets.
    [Collection(ProductCollection.Name)]
    public class S700Tests
    {
        readonly ProductFixture _fixture;

        public S700Tests(ProductFixture fixture) => _fixture = fixture;

        [Theory]
        [InlineData("s700v1-p")]
        [InlineData("s700v1-x")]
        [InlineData("s700v2-p")]
        [InlineData("s700v2-x")]
        [InlineData("quick7-mxp")]
        [InlineData("quick7-mxp-blue")]
        [InlineData("quick7-mpp")]
        public async Task EachFamilyLoadsItsFirmwareAndSettings(string name)
        {
            var device = SimulatedDevices.Create(name);
            if (device is SimulatedS700v1 v1) v1.State.SHHEnabled = true;
            if (device is SimulatedS700v2 v2) v2.State.SHHEnabled = true;

            var load = name switch
            {
                "s700v1-p" => Load<S700v1PProduct>(device, p => p.SHHEnabled),
                "s700v1-x" => Load<S700v1XProduct>(device, p => p.SHHEnabled),
                "s700v2-p" => Load<S700v2PProduct>(device, p => p.SHHEnabled),
                "s700v2-x" => Load<S700v2XProduct>(device, p => p.SHHEnabled),
                // The running firmware (5.x: PIC32) picks the PID the latest firmware is looked up for.
                "quick7-mxp" => Load<Quik7MXPRXBlackProduct>(device, p => p.SHHEnabled && p.ProductIdentifier == USB_PID.QUIK7MXP_RX_BLACK_APP),
                "quick7-mxp-blue" => Load<Quik7MXPRXBlueProduct>(device, p => p.SHHEnabled && p.ProductIdentifier == USB_PID.QUIK7MXP_RX_BLUE_APP),
                _ => Load<QuikMPPRXProduct>(device, p => p.SHHEnabled && !p.IsFW107),
            };
            await load;
        }

        async Task Load<T>(SimulatedDevice device, Func<T, bool> loaded) where T : Product, new()
        {
            using var s = await _fixture.Load<T>(device);
            Assert.Equal(device.FirmwareVersion, s.FirmwareVersion);
            Assert.True(loaded(s.Product));
        }

        // One setting per S700v2 message kind, applied through the product (an Xbox model: it has the
        // chat index) and read back from the headset.
        static readonly Dictionary<string, (Action<S700v2XProduct> Apply, Func<S700v2Settings, object> Read, object Expected)> S700v2Kinds = new()
        {
            ["shh-enabled"] = (p => p.SHHEnabled = true, s => s.SHHEnabled, true),
            ["shh-level"] = (p => p.SHHLevel = 0.8f, s => s.SHHLevel, (byte)80),
            ["mic-monitor-enabled"] = (p => p.MicMonitorSetting = false, s => s.MicMonitorEnabled, false),
            ["mic-monitor-level"] = (p => p.MicMonitorLevel = 0.25f, s => s.MicMonitorLevel, (byte)4),
            ["chat-boost-enabled"] = (p => p.ChatBoostEnabled = true, s => s.ChatBoostEnabled, true),
            ["noise-gate-enabled"] = (p => p.MicNoiseGateEnabled = true, s => s.MicNoiseGateEnabled, true),
            ["voice-prompts-level"] = (p => p.VoicePromptsLevel = 1f, s => s.VoicePromptsLevel, (byte)0),
            ["tones-level"] = (p => p.TonesLevel = 1f, s => s.TonesLevel, (byte)0),
            ["chat-index"] = (p => p.ChatLevel = 1f, s => s.ChatIndex, (byte)31),
            ["encoder"] = (p => p.RemappableEncoderFunction = S700V2_REMAPPABLE_ENCODER_FUNCTION.SSH_LEVEL, s => s.EncoderFunctions[0], (byte)S700V2_REMAPPABLE_ENCODER_FUNCTION.SSH_LEVEL),
            ["button"] = (p => p.RemappableButtonFunction = S700V2_REMAPPABLE_BUTTON_FUNCTION.CHAT_BOOST_ENABLED_TOGGLE, s => s.ButtonFunctions[0], (byte)S700V2_REMAPPABLE_BUTTON_FUNCTION.CHAT_BOOST_ENABLED_TOGGLE),
            ["game-preset"] = (p => p.ActiveGamePreset = new GamePreset(GAME_PRESET_MODE.BASS_BOOST), s => s.GamePresetMode, GAME_PRESET_MODE.BASS_BOOST),
        };

        public static TheoryData<string> S700v2KindNames => new TheoryData<string>(S700v2Kinds.Keys);

        [Theory]
        [MemberData(nameof(S700v2KindNames))]
        public async Task S700v2SettingIsAppliedAndReadBack(string kind)
        {
            var (apply, read, expected) = S700v2Kinds[kind];
            using var s = await _fixture.Load<S700v2XProduct>("s700v2-x");
            await Apply<Core.Products.S700v2.Workflows.Apply700v2SettingWorkflow>(() => apply(s.Product));
            Assert.Equal(expected, read(s.Device<SimulatedS700v2>().State));
        }

        static readonly Dictionary<string, (Action<S700v1PProduct> Apply, Func<S700v1Settings, object> Read, object Expected)> S700v1Kinds = new()
        {
            ["shh-enabled"] = (p => p.SHHEnabled = true, s => s.SHHEnabled, true),
            ["mic-monitor-level"] = (p => p.MicMonitorLevel = 0.3f, s => s.MicMonitorLevel, (byte)3),
            ["chat-boost-enabled"] = (p => p.ChatBoostEnabled = true, s => s.ChatBoostEnabled, true),
            ["avc-enabled"] = (p => p.ActiveVoiceCancellationEnabled = false, s => s.ActiveVoiceCancellationEnabled, false),
            ["noise-gate-enabled"] = (p => p.MicNoiseGateEnabled = true, s => s.MicNoiseGateEnabled, true),
            ["voice-prompts-level"] = (p => p.VoicePromptsLevel = 1f, s => s.VoicePromptsLevel, (byte)7),
            ["tones-level"] = (p => p.TonesLevel = 0.2f, s => s.TonesLevel, (byte)2),
            ["game-preset"] = (p => p.GamePresetModeSetting = new AudioPreset(AUDIO_PRESET_MODE.VOCAL_BOOST), s => s.GamePresetMode, AUDIO_PRESET_MODE.VOCAL_BOOST),
            ["surround-preset"] = (p => p.SurroundPresetMode = SURROUND_PRESET_MODE.MUSIC, s => s.SurroundPresetMode, SURROUND_PRESET_MODE.MUSIC),
        };

        public static TheoryData<string> S700v1KindNames => new TheoryData<string>(S700v1Kinds.Keys);

        [Theory]
        [MemberData(nameof(S700v1KindNames))]
        public async Task S700v1SettingIsAppliedAndReadBack(string kind)
        {
            var (apply, read, expected) = S700v1Kinds[kind];
            using var s = await _fixture.Load<S700v1PProduct>("s700v1-p");
            await Apply<ApplyS700v1SettingWorkflow>(() => apply(s.Product));
            Assert.Equal(expected, read(s.Device<SimulatedS700v1>().State));
        }

        [Fact]
        public async Task CustomGamePresetIsStoredOnTheHeadsetAndActivated()
        {
            using var s = await _fixture.Load<S700v2PProduct>("s700v2-p");
            var headset = s.Device<SimulatedS700v2>().State;
            var preset = new GamePreset(new CustomEQ(0.25f, 0.5f, 0.75f));

            // Stored in slot 1 (bands serialized: +3 low, flat mid, -3 high), then played.
            await Apply<Core.Products.S700v2.Workflows.Apply700v2SettingWorkflow>(() => s.Product.CustomGamePreset = preset);
            Assert.Equal((3, 0, 253), (headset.StoredCustomEQ.Low, headset.StoredCustomEQ.Mid, headset.StoredCustomEQ.High));
            Assert.Equal(0xFF, headset.NumEQsAvailable);

            await Apply<Core.Products.S700v2.Workflows.Apply700v2SettingWorkflow>(() => s.Product.ActiveGamePreset = preset);
            Assert.Equal(GAME_PRESET_MODE.CUSTOM, headset.GamePresetMode);
            Assert.Equal(GAME_PRESET_MODE.CUSTOM, s.Product.ActiveGamePreset.Mode);
            Assert.Equal(0.75f, s.Product.ActiveGamePreset.CustomEQ.Low);
        }

        // From firmware 1.0.7 the MPP numbers its TX states and remap slots one higher: PC 2 and
        // console 3 instead of 1 and 2.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task MPPRemapsGoToTheSlotsOfItsFirmware(bool fw107)
        {
            var device = SimulatedS700v2.Quick7MPP(fw107);
            device.State.TXState = TX_STATE.CONSOLE;
            using var s = await _fixture.Load<QuikMPPRXProduct>(device);
            Assert.Equal(fw107, s.Product.IsFW107);
            Assert.Equal(TX_STATE.CONSOLE, s.Product.TXState);

            await Apply<Core.Products.S700v2.Workflows.Quick7MPP.ApplyMPPSettingWorkflow>(() => s.Product.PCModeRemappableEncoderFunction = MPP_REMAPPABLE_ENCODER_FUNCTION.BT_LEVEL);
            await Apply<Core.Products.S700v2.Workflows.Quick7MPP.ApplyMPPSettingWorkflow>(() => s.Product.ConsoleModeRemappableButtonFunction = MPP_REMAPPABLE_BUTTON_FUNCTION.DPAD_TO_AD);

            int pcSlot = fw107 ? 2 : 1, consoleSlot = fw107 ? 3 : 2;
            Assert.Equal((byte)MPP_REMAPPABLE_ENCODER_FUNCTION.BT_LEVEL, device.State.EncoderFunctions[pcSlot]);
            Assert.Equal((byte)MPP_REMAPPABLE_BUTTON_FUNCTION.DPAD_TO_AD, device.State.ButtonFunctions[consoleSlot]);
        }

        [Fact]
        public async Task HeadsetChangeReachesTheProductByPolling()
        {
            using var s = await _fixture.Load<S700v1XProduct>("s700v1-x");
            s.Device<SimulatedS700v1>().State.ChatBoostEnabled = true;

            var deadline = DateTime.UtcNow + ProductFixture.Timeout;
            while (!s.Product.ChatBoostEnabled && DateTime.UtcNow < deadline)
                await Task.Delay(50);
            Assert.True(s.Product.ChatBoostEnabled);
        }

        // The headset rejects a chat index above 31 on every attempt: the apply fails and the product
        // goes back to the level the headset has.
        [Fact]
        public async Task RejectedApplyFailsAndRevertsTheSetting()
        {
            using var s = await _fixture.Load<S700v2XProduct>("s700v2-x");
            var headset = s.Device<SimulatedS700v2>().State;
            var before = s.Product.ChatLevel;

            var outcome = _fixture.Outcomes<Core.Products.S700v2.Workflows.Apply700v2SettingWorkflow>();
            s.Product.ChatLevel = 1.5f;

            Assert.NotNull((await outcome).Single());
            Assert.Equal(before, s.Product.ChatLevel);
            Assert.Equal(15, headset.ChatIndex);
        }

        async Task Apply<TWorkflow>(Action change) where TWorkflow : Workflow
        {
            var outcomes = _fixture.Outcomes<TWorkflow>();
            change();
            Assert.All(await outcomes, Assert.Null);
        }
    }
}
