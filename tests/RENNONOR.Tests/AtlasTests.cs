using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Atlas;
using RENNONOR.Core.Products.Atlas.Workflows;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.EventArgs;
using RENNONOR.Host.Platform.Devices;
using RENNONOR.Tests.Support;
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

            product.MicMonitoringEnabled = true;

            await Until(() => longbow.State.MicMonitorEnabled);
            // [0xDD, size 7, group 6, config 0x0D (mic monitor), on]
            Assert.Contains(longbow.ReceivedFrames, frame => frame.Take(5).SequenceEqual(new byte[] { 0xDD, 0x07, 0x06, 0x0D, 0x01 }));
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

        [Fact]
        public async Task RestoreDefaultsResetsTheWindowsAudioAndReportsIt()
        {
            var longbow = SimulatedAtlas.LongbowTX();
            longbow.Audio.SetMicVolume(0.2f);
            longbow.Audio.SetMicMuted(true);
            var product = await Load<LongbowTXProduct>(longbow);
            var restored = Finished<RestoreLongbowDefaultsWorkflow>(product, TimeSpan.FromSeconds(30));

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

        [Fact]
        public void FakeLoadKeepsTheMaxxAudioEqualizerItIsGiven()
        {
            var product = new DaggerProduct();
            product.Load(true);

            var equalizer = new MaxxAudioEqualizer(0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 0.6f, 0.7f, 0.8f, 0.9f, 1f);
            product.GameEqualizer = equalizer;

            Assert.Equal(equalizer, product.GameEqualizer);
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
