using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Air;
using RENNONOR.Core.Products.Air.Listeners;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Air.Workflows;
using RENNONOR.Host.Platform;
using RENNONOR.Host.Platform.Devices;
using RENNONOR.Tests.Support;
using Xamarin.Forms;
using Xunit;
using Version = RENNONOR.Core.Products.Version;

namespace RENNONOR.Tests
{
    /// <summary>
    /// AirPearl through the real product over a simulated pair of earbuds (the left one
    /// primary) on the simulated BLE scan.
    /// </summary>
    [Collection(ProductCollection.Name)]
    public class AirTests
    {
        static readonly TimeSpan Timeout = ProductFixture.Timeout;

        readonly ProductFixture _fixture;

        public AirTests(ProductFixture fixture)
        {
            _fixture = fixture;
            // What the phone host registers for the firmware update (008).
            DependencyService.Register<ICaffeine, Caffeine>();
            DependencyService.Register<IGaldeLioWrapper, SimulatedGaldeLio>();
        }

        [Fact]
        public async Task LoadConnectsThePrimaryEarbudAndReadsItsSettings()
        {
            var earbuds = SimulatedAirDevice.AirPearl();
            earbuds.State.AudioPreset = AUDIO_PRESET_MODE.VOCAL_BOOST;
            earbuds.State.GameModeEnabled = true;

            using var air = await _fixture.Load<AirPearlProduct>(earbuds, earbuds.Partner);

            var product = air.Product;
            Assert.Equal(CONNECTION_STATE.CONNECTED, product.Endpoint1.ConnectionState);
            Assert.Same(earbuds, product.Endpoint1.ConnectedDevice);
            Assert.False(product.IsFirmwareMP);
            Assert.Equal(new Version { Major = 1, Minor = 2, Release = 5 }, air.FirmwareVersion);
            Assert.Equal(new BatteryLevels(0.80f, 0.75f), product.BatteryLevels);
            Assert.Equal(ButtonFunctions.DefaultButtonFunctions(), product.ButtonFunctions);
            Assert.Equal(AUDIO_PRESET_MODE.VOCAL_BOOST, product.AudioPreset.Mode);
            Assert.True(product.GameModeEnabled);
        }

        // Its null check (GameModeEnabledSetting's ==) must not throw before the earbuds report the mode.
        [Fact]
        public void GameModeReadsFalseUntilTheEarbudsReportIt()
        {
            Assert.False(new AirPearlProduct().GameModeEnabled);
        }

        [Fact]
        public async Task EachSettingIsAppliedToTheEarbudsAndReadBack()
        {
            var earbuds = SimulatedAirDevice.AirPearl();
            using var air = await _fixture.Load<AirPearlProduct>(earbuds, earbuds.Partner);
            var product = air.Product;

            var swapped = ButtonFunctions.DefaultButtonFunctions();
            swapped.LeftSinglePress = BUTTON_FUNCTION.TOGGLE_GAMING_MODE;
            swapped.LeftDoublePressThenLongHold = BUTTON_FUNCTION.PLAY_PAUSE;
            await Apply(() => product.ButtonFunctions = swapped);
            Assert.Equal(swapped, earbuds.State.ButtonFunctions);

            await Apply(() => product.AudioPreset = new AudioPreset(AUDIO_PRESET_MODE.BASS_AND_TREBLE_BOOST));
            Assert.Equal(AUDIO_PRESET_MODE.BASS_AND_TREBLE_BOOST, earbuds.State.AudioPreset);

            await Apply(() => product.GameModeEnabled = true);
            Assert.True(earbuds.State.GameModeEnabled);

            // A set with a function twice on one earbud never reaches the earbuds.
            var duplicate = ButtonFunctions.DefaultButtonFunctions();
            duplicate.RightDoublePress = BUTTON_FUNCTION.PLAY_PAUSE;
            Assert.Throws<DuplicateButtonFunctionException>(() => product.ButtonFunctions = duplicate);
            Assert.Equal(swapped, product.ButtonFunctions);
        }

        [Fact]
        public async Task BatteryEventReachesTheListener()
        {
            var earbuds = SimulatedAirDevice.AirPearl();
            using var air = await _fixture.Load<AirPearlProduct>(earbuds, earbuds.Partner);
            var listener = new Listener();
            air.Product.SettingsListener = listener;

            earbuds.ReportBatteryLevels(40, 30);

            Assert.Equal(new BatteryLevels(0.40f, 0.30f), await listener.BatteryLevels.Task.WaitAsync(Timeout));
            Assert.Equal(new BatteryLevels(0.40f, 0.30f), air.Product.BatteryLevels);
        }

        [Fact]
        public async Task RejectedSettingSnapsBackToTheEarbudsValue()
        {
            var earbuds = SimulatedAirDevice.AirPearl();
            using var air = await _fixture.Load<AirPearlProduct>(earbuds, earbuds.Partner);
            var listener = new Listener();
            air.Product.SettingsListener = listener;
            earbuds.RejectCommand((byte)RENNONOR.Core.Products.Air.IOMessages.Audiowise.Constants.DEVICE_COMMAND_ID.GAMING_MODE);
            var outcome = _fixture.Outcomes<ApplySettingWorkflow>();

            air.Product.GameModeEnabled = true;

            Assert.NotNull((await outcome).Single());
            Assert.False(await listener.GameModeEnabled.Task.WaitAsync(Timeout));
            Assert.False(air.Product.GameModeEnabled);
            Assert.False(earbuds.State.GameModeEnabled);
        }

        [Fact]
        public async Task FirmwareUpdateWritesEachImageToItsEarbud()
        {
            var left = Encoding.ASCII.GetBytes(new string('L', 10000));
            var right = Encoding.ASCII.GetBytes(new string('R', 12000));
            using var server = FirmwareServer.Serve(USB_PID.AIR_PEARL_TB, ("SA_L_1.3.0.img", left), ("SA_R_1.3.0.img", right));
            var earbuds = SimulatedAirDevice.AirPearl();
            using var air = await _fixture.Load<AirPearlProduct>(earbuds, earbuds.Partner);
            var product = air.Product;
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

        // An empty download (no quoted base64 to decode) fails the update; it does not throw on the
        // download's callback thread.
        [Fact]
        public async Task FirmwareUpdateWithAnEmptyDownloadFails()
        {
            using var server = FirmwareServer.Serve(USB_PID.AIR_PEARL_TB, new byte[0]);
            var earbuds = SimulatedAirDevice.AirPearl();
            using var air = await _fixture.Load<AirPearlProduct>(earbuds, earbuds.Partner);
            var failed = new TaskCompletionSource<Error>(TaskCreationOptions.RunContinuationsAsynchronously);
            air.Product.UpdateFailed = (p, error) => failed.TrySetResult(error);

            air.Product.BeginFirmwareUpdate();

            Assert.NotNull(await failed.Task.WaitAsync(TimeSpan.FromSeconds(60)));
            Assert.Null(earbuds.FirmwareImage);
        }

        [Fact]
        public async Task AirChattyLoadsItsVersionAndBattery()
        {
            var unit = SimulatedAirDevice.AirChatty();
            unit.State.BatteryMillivolts = 3900;

            using var chatty = await _fixture.Load<AirChattyProduct>(unit);

            Assert.Equal(new Version { Major = 1, Minor = 0, Release = 3 }, chatty.FirmwareVersion);
            Assert.Equal(0.6f, chatty.Product.BatteryLevel.Percent, 2);
        }

        #region Set-up

        /// <summary>
        /// Runs the change and waits for its apply workflow (write, read-back, verify) to succeed.
        /// </summary>
        async Task Apply(Action change)
        {
            var outcome = _fixture.Outcomes<ApplySettingWorkflow>();
            change();
            Assert.Null((await outcome).Single());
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
        internal sealed class FirmwareServer : IDisposable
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
                return Serve(product, Encoding.UTF8.GetBytes("\"" + Convert.ToBase64String(zip) + "\""));
            }

            /// <summary>
            /// Answers the product's firmware request with this body as it is.
            /// </summary>
            public static FirmwareServer Serve(USB_PID product, byte[] body)
            {
                var server = new FirmwareServer();
                server._listener.Prefixes.Add(RENNONOR.Core.Network.Constants.BASE_API_ENDPOINT_URI.ToString());
                server._listener.Start();
                server.Answer($"{(ushort)product}.vtbhex", body);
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

        #endregion
    }
}
