using System;
using System.Linq;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Halo;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Core.Products.Halo.Workflows;
using RENNONOR.Host.Platform.Devices;
using RENNONOR.Tests.Support;
using Xunit;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using Version = RENNONOR.Core.Products.Version;

namespace RENNONOR.Tests
{
    // The Halo products of the desktop app over simulated Halo transmitters (each relays to its
    // wireless headset, whose settings the test reads back).
    [Collection(ProductCollection.Name)]
    public class HaloTests
    {
        readonly ProductFixture _fixture;

        public HaloTests(ProductFixture fixture) => _fixture = fixture;

        [Fact]
        public async Task LoadReportsTheRunningFirmwareAndTheHeadsetSettings()
        {
            var tx = SimulatedHalo.HaloPTX();
            tx.FirmwareVersion = new Version { Major = 2, Minor = 5, Release = 17 };
            tx.State.AutoShutoffTime = 45;

            using var halo = await _fixture.Load<HaloPTXProduct>(tx);

            Assert.Equal(tx.FirmwareVersion, halo.FirmwareVersion);
            Assert.Equal(45, halo.Product.AutoShutoffTime);
        }

        // One setting per message kind, applied through the product and read back from the headset.
        [Fact]
        public async Task SetEffectsSettingReachesTheHeadset()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            await Apply(() => halo.Product.MicMonitorLevel = 0.8f);
            Assert.Equal(80, halo.Device<SimulatedHalo>().State.MicMonitorLevel);
        }

        [Fact]
        public async Task AppCommandSettingReachesTheHeadset()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            await Apply(() => halo.Product.PCModeRemappableButtonFunction = REMAPPABLE_BUTTON_FUNCTION.CHATBOOST);
            Assert.Equal(REMAPPABLE_BUTTON_FUNCTION.CHATBOOST, halo.Device<SimulatedHalo>().State.RemappedPCModeButtonFunction);
        }

        [Fact]
        public async Task PathSettingsReachTheGamePath()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var game = halo.Device<SimulatedHalo>().State.Game;
            await Apply(() => halo.Product.BassBoostLevel = 0.6f);
            await Apply(() => halo.Product.GameEQMode = EQ_MODE.NBAND);
            Assert.Equal(60, game.BassBoostLevel);
            Assert.Equal(EQ_MODE.NBAND, game.EQMode);
        }

        [Fact]
        public async Task NBandPresetIsSavedSelectedAndDeleted()
        {
            var tx = SimulatedHalo.HaloXTX();
            var game = tx.State.Game;
            game.SavedPresets[3] = new HaloNBandPreset("Arena", new byte[] { 60, 58, 56, 54, 52, 50, 48, 46, 44, 42 });
            using var halo = await _fixture.Load<HaloXTXProduct>(tx);
            var product = halo.Product;

            // Save: the live curve goes to the first free slot, which then becomes the active preset.
            var eq = product.ActiveGameAdvancedEQ.MakeCopy();
            eq.Name = "Raid";
            eq.Index = null;
            await Apply(() => product.SaveAdvancedEQ(eq), 2);
            Assert.Equal("Raid", game.SavedPresets[0].Name);
            Assert.Equal(0, game.ActivePresetIndex);

            await Apply(() => product.SetActiveAdvancedGamePreset(product.AllSavedGameAdvancedEQs[3]));
            Assert.Equal(3, game.ActivePresetIndex);
            Assert.Equal(game.SavedPresets[3].Values, game.ActiveValues);

            await Apply(() => product.DeleteAdvancedEQ(product.AllSavedGameAdvancedEQs[0]));
            Assert.True(game.SavedPresets[0].IsEmpty);
            Assert.False(product.AllSavedGameAdvancedEQs.ContainsKey(0));
        }

        [Fact]
        public async Task ResetRebootsTheTransmitterAndUnloadsTheProduct()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var tx = halo.Device<SimulatedHalo>();
            var detached = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            tx.ConnectionStateChanged += (s, e) => { if (e.NewState == CONNECTION_STATE.DETACHED) detached.TrySetResult(true); };
            var unloaded = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            halo.Product.Unloaded = (p, duringUpdate) => unloaded.TrySetResult(true);

            halo.Product.Reset();

            await detached.Task.WaitAsync(ProductFixture.Timeout);
            await unloaded.Task.WaitAsync(ProductFixture.Timeout);
            Assert.False(halo.Product.IsLoaded);
        }

        [Fact]
        public async Task RejectedApplyFailsAndRevertsTheSetting()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var tx = halo.Device<SimulatedHalo>();
            var before = halo.Product.MicMonitorLevel;
            halo.Product.StopPollSettings();
            // Every attempt of the apply task is rejected.
            tx.FailNextReply(count: new Core.Products.Halo.Workflows.Tasks.ApplySettingTask().MaxAttempts);

            var outcome = _fixture.Outcomes<ApplySettingWorkflow>();
            halo.Product.MicMonitorLevel = 0.9f;
            var error = (await outcome).Single();

            Assert.Equal(Error.CODE.IO, error?.Code);
            Assert.Equal(before, halo.Product.MicMonitorLevel);
            Assert.Equal((byte)Math.Round(before * 100), tx.State.MicMonitorLevel);
        }

        // With the transmitter's channel closed, a message that can't be sent (no endpoint)
        // fails its apply at once, not after the task's 10 s timeout (five times over), so the workflow queue
        // moves on; once the channel is open again, the next apply reaches the headset.
        [Fact]
        public async Task ApplyWithoutEndpointFailsAtOnceAndTheNextApplyRuns()
        {
            using var halo = await _fixture.Load<HaloXTXProduct>("halox-tx");
            var tx = halo.Device<SimulatedHalo>();
            tx.Disconnect();

            var outcome = _fixture.Outcomes<ApplySettingWorkflow>();
            var watch = System.Diagnostics.Stopwatch.StartNew();
            halo.Product.MicMonitorLevel = 0.8f;
            Assert.Equal(Error.CODE.NOT_CONNECTED, (await outcome).Single()?.Code);
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10), $"failed after {watch.Elapsed}");

            tx.Connect();
            await Apply(() => halo.Product.MicMonitorLevel = 0.6f);
            Assert.Equal(60, tx.State.MicMonitorLevel);
        }

        [Fact]
        public void CopiedBandsReachTheNamedBandsThatEqualsReads()
        {
            var preset = new AdvancedEQ(0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, AUDIO_PATH.GAME, 2);
            var other = new AdvancedEQ(0.6f, 0.5f, 0.4f, 0.3f, 0.2f, 0.2f, 0.3f, 0.4f, 0.5f, 0.6f, AUDIO_PATH.GAME, 2);

            preset.CopyAllBands(other);

            Assert.Equal(other, preset);
            Assert.Equal(0.6f, preset.Band16kHz);
        }

        [Fact]
        public void FirstDifferentBandReportsABandEmptyHereButSetThere()
        {
            var preset = new AdvancedEQ(null, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, AUDIO_PATH.GAME, 0);
            var other = new AdvancedEQ(0.3f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, AUDIO_PATH.GAME, 0);

            var band = preset.FirstDifferentBand(other);

            Assert.Equal(0, band.Item1);
            Assert.Equal(0.3f, band.Item2);
        }

        // Makes the change and waits until the apply workflows it starts (a save starts two) have succeeded.
        async Task Apply(Action change, int workflows = 1)
        {
            var outcomes = _fixture.Outcomes<ApplySettingWorkflow>(workflows);
            change();
            Assert.All(await outcomes, Assert.Null);
        }
    }
}
