using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Air;
using RENNONOR.Core.Products.Air.Listeners;
using RENNONOR.Core.Products.ProductManager;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.ViewModel;
using RENNONOR.Host.Platform;
using RENNONOR.Host.Platform.Devices;
using Xamarin.Forms;
using Xunit;
using Version = RENNONOR.Core.Products.Version;

namespace RENNONOR.Tests
{
    /// <summary>
    /// AirPearl through the real product over a simulated pair of earbuds on the simulated BLE scan.
    /// </summary>
    public class AirTests
    {
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        [Fact]
        public async Task LoadConnectsThePrimaryEarbudAndReadsItsSettings()
        {
            var earbuds = SimulatedAirDevice.AirPearl();
            earbuds.State.AudioPreset = AUDIO_PRESET_MODE.VOCAL_BOOST;
            earbuds.State.GameModeEnabled = true;
            var product = await Load(earbuds);
            try
            {
                Assert.Equal(CONNECTION_STATE.CONNECTED, product.Endpoint1.ConnectionState);
                Assert.Equal(CONNECTION_STATE.DISCONNECTED, product.Endpoint2.ConnectionState);
                Assert.False(product.IsFirmwareMP);
                Assert.Equal(new Version { Major = 1, Minor = 2, Release = 5 }, product.FirmwareVersion);
                Assert.Equal(new BatteryLevels(0.80f, 0.75f), product.BatteryLevels);
                Assert.Equal(ButtonFunctions.DefaultButtonFunctions(), product.ButtonFunctions);
                Assert.Equal(AUDIO_PRESET_MODE.VOCAL_BOOST, product.AudioPreset.Mode);
                Assert.True(product.GameModeEnabled);
            }
            finally
            {
                Release(product);
            }
        }

        [Fact]
        public async Task EachSettingIsAppliedToTheEarbudsAndReadBack()
        {
            var earbuds = SimulatedAirDevice.AirPearl();
            var product = await Load(earbuds);
            try
            {
                var swapped = ButtonFunctions.DefaultButtonFunctions();
                swapped.LeftSinglePress = BUTTON_FUNCTION.TOGGLE_GAMING_MODE;
                swapped.LeftDoublePressThenLongHold = BUTTON_FUNCTION.PLAY_PAUSE;
                await Applied(product, () => product.ButtonFunctions = swapped);
                Assert.Equal(swapped, earbuds.State.ButtonFunctions);

                await Applied(product, () => product.AudioPreset = new AudioPreset(AUDIO_PRESET_MODE.BASS_AND_TREBLE_BOOST));
                Assert.Equal(AUDIO_PRESET_MODE.BASS_AND_TREBLE_BOOST, earbuds.State.AudioPreset);

                await Applied(product, () => product.GameModeEnabled = true);
                Assert.True(earbuds.State.GameModeEnabled);

                // A set with a function twice on one earbud never reaches the earbuds.
                var duplicate = ButtonFunctions.DefaultButtonFunctions();
                duplicate.RightDoublePress = BUTTON_FUNCTION.PLAY_PAUSE;
                Assert.Throws<DuplicateButtonFunctionException>(() => product.ButtonFunctions = duplicate);
                Assert.Equal(swapped, product.ButtonFunctions);
            }
            finally
            {
                Release(product);
            }
        }

        [Fact]
        public async Task BatteryEventReachesTheListener()
        {
            var earbuds = SimulatedAirDevice.AirPearl();
            var product = await Load(earbuds);
            try
            {
                var listener = new Listener();
                product.SettingsListener = listener;

                earbuds.ReportBatteryLevels(40, 30);

                Assert.Equal(new BatteryLevels(0.40f, 0.30f), await listener.BatteryLevels.Task.WaitAsync(Timeout));
                Assert.Equal(new BatteryLevels(0.40f, 0.30f), product.BatteryLevels);
            }
            finally
            {
                Release(product);
            }
        }

        [Fact]
        public async Task RejectedSettingSnapsBackToTheEarbudsValue()
        {
            var earbuds = SimulatedAirDevice.AirPearl();
            var product = await Load(earbuds);
            try
            {
                var listener = new Listener();
                product.SettingsListener = listener;
                earbuds.RejectCommand((byte)RENNONOR.Core.Products.Air.IOMessages.Audiowise.Constants.DEVICE_COMMAND_ID.GAMING_MODE);
                var failed = WorkflowFailed(product);

                product.GameModeEnabled = true;

                await failed.WaitAsync(Timeout);
                Assert.False(await listener.GameModeEnabled.Task.WaitAsync(Timeout));
                Assert.False(product.GameModeEnabled);
                Assert.False(earbuds.State.GameModeEnabled);
            }
            finally
            {
                Release(product);
            }
        }

        [Fact]
        public async Task FirmwareUpdateWritesEachImageToItsEarbud()
        {
            var left = Encoding.ASCII.GetBytes(new string('L', 10000));
            var right = Encoding.ASCII.GetBytes(new string('R', 12000));
            using var server = FirmwareServer.Serve(USB_PID.AIR_PEARL_TB, ("SA_L_1.3.0.img", left), ("SA_R_1.3.0.img", right));
            var earbuds = SimulatedAirDevice.AirPearl();
            var product = await Load(earbuds);
            try
            {
                var progress = new List<float>();
                var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                product.UpdateProgress = (p, value) => { lock (progress) progress.Add(value); };
                product.UpdateComplete = (p, version) => done.TrySetResult(true);
                product.UpdateFailed = (p, error) => done.TrySetException(new Exception(error.ToString()));

                product.BeginFirmwareUpdate();

                await done.Task.WaitAsync(TimeSpan.FromSeconds(60));
                Assert.False(product.IsUpdating);
                lock (progress)
                {
                    Assert.Equal(progress.OrderBy(value => value), progress);
                    Assert.Equal(1f, progress.Last());
                }
                await Until(() => earbuds.FirmwareImage != null && earbuds.Partner.FirmwareImage != null);
                Assert.Equal(left, earbuds.FirmwareImage);
                Assert.Equal(right, earbuds.Partner.FirmwareImage);
            }
            finally
            {
                Release(product);
            }
        }

        #region Set-up

        /// <summary>
        /// The phone host as the app finds it: Forms on Android, the host's device manager, the
        /// Core services a product resolves, the OTA updater stand-in.
        /// </summary>
        static IODeviceManager Host()
        {
            lock (typeof(AirTests))
            {
                if (_devices == null)
                {
                    FormsHost.Init(Device.Android);
                    DependencyService.Register<IIODeviceManager, IODeviceManager>();
                    DependencyService.Register<ICaffeine, Caffeine>();
                    DependencyService.Register<IGaldeLioWrapper, SimulatedGaldeLio>();
                    GlobalState.Instance.IsAppInForeground = true;
                    GlobalState.Instance.NativePlatform = NATIVE_PLATFORM.ANDROID;
                    try
                    {
                        RENNONORLocator.Instance.Resolve<IWorkflowManager>();
                    }
                    catch (Exception e) when (e is NullReferenceException || e is ArgumentNullException)
                    {
                        // Not built yet by another fixture.
                        RENNONORLocator.Instance.Register<IWorkflowManager, WorkflowManager>();
                        RENNONORLocator.Instance.Register<IProductManager, ProductManager>();
                        RENNONORLocator.Instance.Register<IAnalyticsLogger, NoAnalytics>();
                        RENNONORLocator.Instance.Build();
                    }
                    _devices = (IODeviceManager)DependencyService.Get<IIODeviceManager>();
                }
                return _devices;
            }
        }

        static IODeviceManager _devices;

        /// <summary>
        /// The earbuds come out of the case, the scan finds both, the product loads.
        /// </summary>
        static async Task<AirPearlProduct> Load(SimulatedAirDevice primary)
        {
            var devices = Host();
            var product = new AirPearlProduct();
            devices.RegisterConfigurations(product.Endpoints.SelectMany(endpoint => endpoint.IODeviceConfigurations).ToList());
            product.Endpoints.ForEach(endpoint => endpoint.RegisterForDeviceEvents());
            foreach (var earbud in new[] { primary, primary.Partner })
            {
                earbud.Plug();
                devices.Attach(earbud);
            }
            devices.StartDiscovery(product, true);
            await Until(() => product.Endpoint1.ConnectionState == CONNECTION_STATE.DISCONNECTED && product.Endpoint2.ConnectionState == CONNECTION_STATE.DISCONNECTED);

            var loaded = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            product.Loaded = (p, running, latest, priority, notes, retry) => loaded.TrySetResult(true);
            product.LoadFailed = (p, error, retry) => loaded.TrySetException(new Exception(error.ToString()));
            product.Load();
            await loaded.Task.WaitAsync(Timeout);
            return product;
        }

        static void Release(Product product)
        {
            product.Unload();
            product.UnregisterWorkflowEventHandlers();
        }

        /// <summary>
        /// Runs the change and waits for its apply workflow (write, read-back, verify) to finish.
        /// </summary>
        static async Task Applied(AirPearlProduct product, Action change)
        {
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            EventHandler<RENNONOR.Core.Products.Workflows.EventArgs.WorkflowFinishedEventArgs> finished = (s, e) =>
            {
                if (e.Output is ApplySettingWorkflowOutput output && output.Product == product)
                    done.TrySetResult(true);
            };
            EventHandler<RENNONOR.Core.Products.Workflows.EventArgs.WorkflowFailedEventArgs> failed = (s, e) =>
            {
                if (e.Workflow?.Input is ApplySettingWorkflowInput input && input.Product == product)
                    done.TrySetException(new Exception(input.Setting + ": " + e.Error));
            };
            product.WorkflowManager.Finished += finished;
            product.WorkflowManager.Failed += failed;
            try
            {
                change();
                await done.Task.WaitAsync(Timeout);
            }
            finally
            {
                product.WorkflowManager.Finished -= finished;
                product.WorkflowManager.Failed -= failed;
            }
        }

        static Task WorkflowFailed(AirPearlProduct product)
        {
            var failed = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            EventHandler<RENNONOR.Core.Products.Workflows.EventArgs.WorkflowFailedEventArgs> handler = null;
            handler = (s, e) =>
            {
                if (e.Workflow?.Input is ApplySettingWorkflowInput input && input.Product == product)
                {
                    product.WorkflowManager.Failed -= handler;
                    failed.TrySetResult(true);
                }
            };
            product.WorkflowManager.Failed += handler;
            return failed.Task;
        }

        static async Task Until(Func<bool> condition)
        {
            var deadline = DateTime.UtcNow + Timeout;
            while (!condition())
            {
                if (DateTime.UtcNow > deadline)
                    throw new TimeoutException();
                await Task.Delay(10);
            }
        }

        class Listener : IAirPearlSettingsListener
        {
            public TaskCompletionSource<BatteryLevels> BatteryLevels { get; } = new TaskCompletionSource<BatteryLevels>(TaskCreationOptions.RunContinuationsAsynchronously);
            public TaskCompletionSource<bool> GameModeEnabled { get; } = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

            public void OnBatteryLevelsUpdated(BatteryLevels levels) => BatteryLevels.TrySetResult(levels);
            public void OnButtonFunctionsUpdated(ButtonFunctions functions) { }
            public void OnAudioPresetUpdated(AUDIO_PRESET_MODE mode) { }
            public void OnGameModeEnabledUpdated(bool enabled) => GameModeEnabled.TrySetResult(enabled);
        }

        /// <summary>
        /// The backend's firmware storage for one product: the zip of its images, as the quoted
        /// base64 text DownloadImageTask decodes.
        /// </summary>
        sealed class FirmwareServer : IDisposable
        {
            readonly HttpListener _listener = new HttpListener();

            public static FirmwareServer Serve(USB_PID product, params (string name, byte[] image)[] images)
            {
                byte[] zip;
                using (var stream = new MemoryStream())
                {
                    using (var archive = new ZipArchive(stream, ZipArchiveMode.Create, true))
                    {
                        foreach (var (name, image) in images)
                        {
                            using var entry = archive.CreateEntry(name).Open();
                            entry.Write(image, 0, image.Length);
                        }
                    }
                    zip = stream.ToArray();
                }
                var server = new FirmwareServer();
                server._listener.Prefixes.Add(RENNONOR.Core.Network.Constants.BASE_API_ENDPOINT_URI.ToString());
                server._listener.Start();
                server.Answer($"{(ushort)product}.vtbhex", Encoding.UTF8.GetBytes("\"" + Convert.ToBase64String(zip) + "\""));
                return server;
            }

            async void Answer(string file, byte[] body)
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = await _listener.GetContextAsync();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    bool found = context.Request.Url.AbsolutePath.EndsWith("/storage") && context.Request.QueryString["file"] == file;
                    context.Response.StatusCode = found ? 200 : 404;
                    if (found)
                        await context.Response.OutputStream.WriteAsync(body, 0, body.Length);
                    context.Response.Close();
                }
            }

            public void Dispose() => _listener.Close();
        }

        class NoAnalytics : IAnalyticsLogger
        {
            public System.Diagnostics.Stopwatch StartAppTimer { get; } = new System.Diagnostics.Stopwatch();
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
