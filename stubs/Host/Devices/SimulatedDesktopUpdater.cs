// Stand-in for the desktop updater of the Windows host (009 DesktopUpdaterWrapper over the native
// RENNONOR.Native.Updater.Windows.dll): it releases both products as 009 does, then flashes the
// transmitter and then the receiver from their firmware folders (version.ini [Version] with
// Version=major.minor.release and one KEY=file line per image, as CreateIniFileTask writes it),
// finding each device among the product's simulated devices by the product's USB PID, as the native
// updater opens it. Each device drops off the bus while it is flashed, takes the images and the new
// version, and comes back in its application mode. Progress: transmitter 0 to 0.5, receiver 0.5 to 1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Endpoints;
using Version = RENNONOR.Core.Products.Version;

namespace RENNONOR.Host.Platform.Devices
{
    public class SimulatedDesktopUpdater : IDesktopUpdaterWrapper
    {
        public const string VERSION_FILE_NAME = "version.ini";
        const string VERSION_SECTION = "[Version]";
        const string VERSION_KEY = "Version";

        Product _txProduct;
        Product _rxProduct;
        string _txFWDirectoryPath;
        string _rxFWDirectoryPath;
        bool _failed;

        public Action<float> Updated { get; set; }

        public Action Completed { get; set; }

        public Action<DesktopUpdaterStatus> Failed { get; set; }

        /// <summary>
        /// Pause between steps (the native updater's settling pauses and its write progress), in
        /// milliseconds.
        /// </summary>
        public int StepDelay { get; set; } = 50;

        /// <summary>
        /// Progress reports per device.
        /// </summary>
        public int ProgressSteps { get; set; } = 10;

        /// <summary>
        /// A status the next run reports after releasing the products, instead of flashing (a test's
        /// own call; e.g. MouseBootloaderLaunchFailed, as the native updater reports a transmitter whose
        /// bootloader did not come up, left in recovery mode: that unit also leaves the bus and is found
        /// again by discovery). Cleared once reported.
        /// </summary>
        public static DesktopUpdaterStatus? NextFailure { get; set; }

        /// <summary>
        /// The run started by the last Update.
        /// </summary>
        public Task Running { get; private set; } = Task.CompletedTask;

        /// <summary>
        /// Returns at once; the outcome comes through Updated, Completed and Failed.
        /// </summary>
        public void Update(Product txProduct, Product rxProduct, string txFWDirectoryPath, string rxFWDirectoryPath, string fullPath)
        {
            _txProduct = txProduct;
            _rxProduct = rxProduct;
            _txFWDirectoryPath = txFWDirectoryPath;
            _rxFWDirectoryPath = rxFWDirectoryPath;
            _failed = false;

            Running = Task.Run(Run);
        }

        /// <summary>
        /// As 009: clears the endpoints' connection handlers, then disconnects and unloads each
        /// connected product so the updater can take its device.
        /// </summary>
        public void UnregisterIODeviceEventHandlers()
        {
            Logger.T();

            foreach (var product in new[] { _txProduct, _rxProduct })
            {
                if (product == null)
                {
                    continue;
                }
                if (product.ApplicationEndpoint != null)
                {
                    product.ApplicationEndpoint.ConnectionStateChanged = null;
                }
                if (product.BootloaderEndpoint != null)
                {
                    product.BootloaderEndpoint.ConnectionStateChanged = null;
                }
                if (product.ConnectedEndpoint != null && product.ConnectedEndpoint.ConnectionState == CONNECTION_STATE.CONNECTED)
                {
                    product.ApplicationEndpoint?.Disconnect();
                    product.BootloaderEndpoint?.Disconnect();
                    product.Unload();
                }
            }
        }

        async Task Run()
        {
            try
            {
                UnregisterIODeviceEventHandlers();
                await Task.Delay(StepDelay).ConfigureAwait(false);
                if (NextFailure is DesktopUpdaterStatus failure)
                {
                    NextFailure = null;
                    if (failure == DesktopUpdaterStatus.MouseBootloaderLaunchFailed || failure == DesktopUpdaterStatus.ReceiverBootloaderLaunchFailed)
                    {
                        // The unit was reset to launch its bootloader: it left the bus and comes back (in its
                        // application mode here: the simulation has no bootloader identity).
                        var unit = FindDevice(failure == DesktopUpdaterStatus.MouseBootloaderLaunchFailed ? _txProduct : _rxProduct);
                        if (unit != null)
                            ((IODeviceManager)Xamarin.Forms.DependencyService.Get<IIODeviceManager>()).Rediscover(unit);
                    }
                    Fail(failure);
                    return;
                }

                if (!await Flash(_txProduct, _txFWDirectoryPath, false).ConfigureAwait(false))
                {
                    return;
                }
                if (!await Flash(_rxProduct, _rxFWDirectoryPath, true).ConfigureAwait(false))
                {
                    return;
                }

                Logger.I("Firmware update completed.");
                Completed?.Invoke();
            }
            catch (Exception e)
            {
                Logger.E(e.ToString());
                Fail(DesktopUpdaterStatus.UnknownError);
            }
        }

        async Task<bool> Flash(Product product, string directoryPath, bool isReceiver)
        {
            string side = isReceiver ? "RX" : "TX";
            Logger.I(string.Format("Beginning {0} update from {1}", side, directoryPath));

            var device = FindDevice(product);
            if (device == null)
            {
                Logger.E(string.Format("No {0} device (PID {1}) is plugged in.", side, product?.ProductIdentifier));
                return Fail(isReceiver ? DesktopUpdaterStatus.RXNotConnectedError : DesktopUpdaterStatus.TXNotConnectedError);
            }

            Version version;
            Dictionary<string, byte[]> images;
            var status = ReadFirmware(directoryPath, out version, out images);
            if (status != DesktopUpdaterStatus.Success)
            {
                return Fail(status);
            }

            device.BeginFirmwareUpdate();
            for (int step = 1; step <= ProgressSteps; step++)
            {
                await Task.Delay(StepDelay).ConfigureAwait(false);
                float progress = (float)step / ProgressSteps;
                Updated?.Invoke(isReceiver ? progress / 2 + 0.5f : progress / 2);
            }
            await Task.Delay(device.RebootDelay).ConfigureAwait(false);
            device.CompleteFirmwareUpdate(version, images);

            Logger.I(string.Format("{0} now runs {1}.{2}.{3}", side, version.Major, version.Minor, version.Release));
            return true;
        }

        /// <summary>
        /// The plugged-in simulated device behind one of the product's endpoints whose PID is the
        /// product's.
        /// </summary>
        static SimulatedDevice FindDevice(Product product)
        {
            if (product == null)
            {
                return null;
            }
            IEnumerable<ProductEndpoint> endpoints = product.Endpoints ?? new List<ProductEndpoint>();
            return endpoints
                .Where(endpoint => endpoint != null)
                .SelectMany(endpoint => endpoint.Devices)
                .OfType<SimulatedDevice>()
                .FirstOrDefault(device => device.ProductId == product.ProductIdentifier && device.IsPlugged);
        }

        /// <summary>
        /// Reads version.ini and the images it names.
        /// </summary>
        public static DesktopUpdaterStatus ReadFirmware(string directoryPath, out Version version, out Dictionary<string, byte[]> images)
        {
            version = null;
            images = new Dictionary<string, byte[]>();

            string iniPath = directoryPath == null ? null : Path.Combine(directoryPath, VERSION_FILE_NAME);
            if (iniPath == null || !File.Exists(iniPath))
            {
                return DesktopUpdaterStatus.VersionFileMissing;
            }

            bool inVersionSection = false;
            foreach (string rawLine in File.ReadAllLines(iniPath))
            {
                string line = rawLine.Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                if (line.StartsWith("["))
                {
                    inVersionSection = line.Equals(VERSION_SECTION, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                int equals = line.IndexOf('=');
                if (!inVersionSection || equals <= 0)
                {
                    continue;
                }
                string key = line.Substring(0, equals).Trim();
                string value = line.Substring(equals + 1).Trim();
                if (key.Equals(VERSION_KEY, StringComparison.OrdinalIgnoreCase))
                {
                    version = ParseVersion(value);
                    if (version == null)
                    {
                        return DesktopUpdaterStatus.VersionFileDataIllegal;
                    }
                    continue;
                }

                string imagePath = Path.Combine(directoryPath, value);
                if (!File.Exists(imagePath))
                {
                    // CreateIniFileTask cuts the value out of the full path from its first "VTB".
                    imagePath = Path.Combine(directoryPath, Path.GetFileName(value));
                }
                if (!File.Exists(imagePath))
                {
                    return DesktopUpdaterStatus.BinaryFileMissing;
                }
                byte[] image = File.ReadAllBytes(imagePath);
                if (image.Length == 0)
                {
                    return DesktopUpdaterStatus.BinaryFileSizeError;
                }
                images[key] = image;
            }

            if (version == null)
            {
                return DesktopUpdaterStatus.VersionFileDataIllegal;
            }
            if (images.Count == 0)
            {
                return DesktopUpdaterStatus.BinaryFileMissing;
            }
            return DesktopUpdaterStatus.Success;
        }

        static Version ParseVersion(string value)
        {
            string[] parts = value.Split('.');
            if (parts.Length != 3)
            {
                return null;
            }
            int major, minor, release;
            if (!int.TryParse(parts[0], out major) || !int.TryParse(parts[1], out minor) || !int.TryParse(parts[2], out release) ||
                major < 0 || major > 255 || minor < 0 || minor > 255 || release < 0 || release > 255)
            {
                return null;
            }
            return new Version { Major = major, Minor = minor, Release = release };
        }

        bool Fail(DesktopUpdaterStatus status)
        {
            if (!_failed)
            {
                _failed = true;
                Logger.E("Firmware update failed: " + status);
                Failed?.Invoke(status);
            }
            return false;
        }
    }
}
