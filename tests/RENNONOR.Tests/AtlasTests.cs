using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Atlas;
using RENNONOR.Core.Products.Atlas.Workflows;
using RENNONOR.Core.Products.ProductManager;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.EventArgs;
using RENNONOR.Core.Storage;
using RENNONOR.Core.ViewModel;
using RENNONOR.Host.Platform;
using RENNONOR.Host.Platform.Devices;
using Xamarin.Forms;
using Xunit;
using Version = RENNONOR.Core.Products.Version;

namespace RENNONOR.Tests
{
    /// <summary>
    /// The Atlas products (Dagger, Longbow) loaded over simulated headsets, as the desktop host joins them.
    /// </summary>
    public class AtlasTests : IDisposable
    {
        static readonly IODeviceManager DeviceManager;

        readonly List<SimulatedAtlas> _devices = new List<SimulatedAtlas>();

        static AtlasTests()
        {
            FormsHost.Init(Device.WPF);
            HostServices.Register(HostedApp.Desktop);
            DeviceManager = (IODeviceManager)DependencyService.Get<IIODeviceManager>();
            // The analytics store PersistentStateManager starts from (the phone's, over Preferences).
            DependencyService.Register<IAnalyticsState, RENNONOR.Presentation.Mobile.Storage.AnalyticsStateManager>();
            RENNONORLocator.Instance.Register<IWorkflowManager, WorkflowManager>();
            RENNONORLocator.Instance.Register<IProductManager, ProductManager>();
            RENNONORLocator.Instance.Register<IAnalyticsLogger, NoAnalytics>();
            RENNONORLocator.Instance.Register<IPersistentState, PersistentStateManager>();
            RENNONORLocator.Instance.Build();
        }

        [Fact]
        public async Task DaggerLoadsItsWindowsAudioWithoutWritingToItsPresenceOnlyHID()
        {
            var dagger = SimulatedAtlas.Dagger();
            dagger.Audio.SetPlaybackVolume(0.25f);
            dagger.Audio.SetMicMuted(true);

            var product = await Load(new DaggerProduct(), dagger);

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

            var product = await Load(new LongbowTXProduct(), longbow);

            Assert.Equal("2.5.9", product.FirmwareVersion.ToString());
            Assert.Equal(0.4f, product.MicVolumeLevel, 3);
        }

        [Fact]
        public async Task Win32AudioSettingIsAppliedAndReadBack()
        {
            var longbow = SimulatedAtlas.LongbowTX();
            var product = await Load(new LongbowTXProduct(), longbow);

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
            var product = await Load(new LongbowTXProduct(), longbow);

            product.MicMonitoringEnabled = true;

            await Until(() => longbow.State.MicMonitorEnabled);
            // [0xDD, size 7, group 6, config 0x0D (mic monitor), on]
            Assert.Contains(longbow.ReceivedFrames, frame => frame.Take(5).SequenceEqual(new byte[] { 0xDD, 0x07, 0x06, 0x0D, 0x01 }));
        }

        [Fact]
        public async Task ReplyWithoutTheAtlasStatusFailsTheSettingAndRestoresItsValue()
        {
            var longbow = SimulatedAtlas.LongbowTX();
            var product = await Load(new LongbowTXProduct(), longbow);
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
            var product = await Load(new LongbowTXProduct(), longbow);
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
            var product = await Load(new LongbowTXProduct(), longbow);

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
        public void Dispose() => _devices.ForEach(device => device.Unplug());

        async Task<T> Load<T>(T product, SimulatedAtlas device) where T : Product
        {
            _devices.Add(device);
            DeviceManager.RegisterConfigurations(product.Endpoints.SelectMany(endpoint => endpoint.IODeviceConfigurations).ToList());
            product.Endpoints.ForEach(endpoint => endpoint.RegisterForDeviceEvents());
            device.Plug();
            DeviceManager.Attach(device);
            DeviceManager.StartDiscovery(product, true);
            await Until(() => product.IsAvailable);

            var loaded = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            product.Loaded = (p, running, latest, priority, notes, retry) => loaded.TrySetResult(true);
            product.LoadFailed = (p, error, retry) => loaded.TrySetException(new Exception(error.ToString()));
            product.Load();
            await loaded.Task.WaitAsync(TimeSpan.FromSeconds(30));
            return product;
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

        class NoAnalytics : IAnalyticsLogger
        {
            public Stopwatch StartAppTimer { get; } = new Stopwatch();
            public bool IsProductFound { get; set; }
            public void StartTimeTimmer() { }
            public void StopTimeTimmer() { }
            public void SendLog(AnalyticsLogLevel logLevel, string title) { }
            public void SendLog(AnalyticsLogLevel logLevel, string title, string key, string value) { }
            public void ProductNotFoundEvent() { }
            public void DelayedloadEvent(string productName, Version fwVersion) { }
            public void ApplySettingOnProductEvent(IAnalyticSetting setting) { }
            public void LoadSettingOnProductEvent(IAnalyticSetting setting) { }
            public void SocialMediaEvent(string productCodeName, SOCIAL_MEDIA socialMedia) { }
            public void AppConnectedFromLaunchEvent(IPlatformInfo platformInfo) { }
            public void LaunchingProductSuccessEvent(Product product) { }
            public void AppLaunchedEvent(IPlatformInfo platformInfo) { }
            public void AppLaunchedSuccessConnectionEvent(IPlatformInfo platformInfo, Product product) { }
            public void AppConnectTimeoutFromLaunchEvent(List<string> advertisementNames, IPlatformInfo platformInfo, Product product) { }
            public void AppConnectTimeoutFromLaunchRepeatEvent(List<string> advertisementNames, IPlatformInfo platformInfo) { }
            public void AppConnectFailFromLauncEvent(List<string> advertisementNames, IPlatformInfo platformInfo) { }
            public void AppFastRelaunchEvent(IPlatformInfo platformInfo) { }
            public void FirmwareUpdateEvent(IPlatformInfo platformInfo, Product product, Version fwVersionBeforeUpdate, FW_UPDATE_STATUS fwUpdateStatus) { }
            public void SoftwareUpdateEvent(IPlatformInfo platformInfo, SW_UPDATE_STATUS swUpdateStatus) { }
        }

        #endregion
    }
}
