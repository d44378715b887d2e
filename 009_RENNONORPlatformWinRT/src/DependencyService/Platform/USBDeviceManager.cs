/*
 * Tracks USB devices registered from configuration dictionaries and reports when each one is
 * attached or detached. Configurations build HIDDevice or GIPDevice objects, which go into a
 * supported list or an unsupported list, each guarded by its own lock. Registration also creates
 * the HID DeviceWatcher and the GIP polling timer. Discovery requests from observers then query
 * each HID device's presence and start those watchers. Attach and detach events are reduced to a
 * VID/PID pair, either parsed from the device interface id or taken from the GIP poll, and the
 * Sync methods route that pair to AttachedStateChanged or UnsupportedAttachedStateChanged on the
 * matching device objects. Configurations have to be registered before discovery starts, because
 * the watchers are only created during registration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Gaming.Input;
using Windows.Gaming.Input.Custom;
using System.Threading.Tasks;
using Windows.Devices.HumanInterfaceDevice;
using Windows.Devices.Enumeration;
using System.Runtime.InteropServices;
using Windows.Devices.Usb;
using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Platform.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Windows.Devices.Radios;
using Windows.Storage.Streams;
using Windows.Storage;
using Windows.UI.Xaml;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Timers;
using Windows.Devices.Enumeration.Pnp;

namespace RENNONOR.Platform.WinRT.DependencyService.Platform
{
    public abstract partial class USBDeviceManager : ICustomGameControllerFactory, IIODeviceManager
    {
        #region //MARK: - Constants

        /// <summary>
        /// Interval of the GIP polling timer in milliseconds, because System.Timers.Timer takes
        /// milliseconds, so the poll runs every 6 seconds.
        /// </summary>
        const double GIP_WATCHER_TIME = 6000;

        #endregion

        #region //MARK: - Fields

        /// <summary>
        /// Polls for GIP devices. It is created lazily, and StopGIPWatcher disposes it and sets it
        /// to null, so the next start builds a fresh timer.
        /// </summary>
        Timer _gipWatcher;
        /// <summary>
        /// The supported GIP device found by the most recent poll. When a later poll finds none,
        /// this is the device reported as detached.
        /// </summary>
        GIPDevice _gipDeviceInformation;
        internal const UInt16 UNUSAGE_PAGE = 12;
        /// <summary>
        /// Backing field for IsDiscovering. The setter may refuse to clear it.
        /// </summary>
        bool _isDiscovering = false;
        #endregion

        #region //MARK: - GIP Watcher Functions

        /// <summary>
        /// Builds a new repeating timer that is not started. AutoReset makes Elapsed fire every
        /// interval until it is stopped. The -= before += leaves exactly one handler on the
        /// instance. Every LINE configuration that is registered calls this and replaces the
        /// current reference.
        /// </summary>
        private void CreateGIPWatcher()
        {
            _gipWatcher = new Timer(GIP_WATCHER_TIME);
            _gipWatcher.AutoReset = true;
            _gipWatcher.Elapsed -= GipWatcher_Elapsed;
            _gipWatcher.Elapsed += GipWatcher_Elapsed;
        }

        /// <summary>
        /// Creates the timer on first use. A start request while it is already enabled does
        /// nothing, so repeated discovery requests don't stack up.
        /// </summary>
        private void StartGIPWatcher()
        {
            if (_gipWatcher == null)
            {
                CreateGIPWatcher();
            }

            if (_gipWatcher.Enabled)
            {
                return;
            }

            _gipWatcher.Start();
        }

        /// <summary>
        /// Can be called any number of times: once the timer is null it returns at once.
        /// Unsubscribing before Stop means no later tick runs the handler on the disposed timer.
        /// </summary>
        private void StopGIPWatcher()
        {
            if (_gipWatcher == null)
                return;
            _gipWatcher.Elapsed -= GipWatcher_Elapsed;
            _gipWatcher.Stop();
            _gipWatcher.Dispose();
            _gipWatcher = null;
        }

        /// <summary>
        /// Runs on each timer tick, which System.Timers.Timer raises on a thread-pool thread unless
        /// it has a SynchronizingObject. Both lists are scanned on every tick, even though the
        /// unsupported result is only used when no supported GIP device is found.
        /// </summary>
        private void GipWatcher_Elapsed(object sender, ElapsedEventArgs e)
        {
            Tuple<GIPDevice, DeviceInformation> gipDeviceInfo = GetGIPDevice(USBDevices);
            Tuple<GIPDevice, DeviceInformation> gipUnSupportedInfo = GetGIPDevice(UnsupportedUSBDevices);
            if (gipDeviceInfo == null)
            {
                // OnDeviceDetached ignores null, so ticks that find nothing when nothing was
                // previously found report no detach.
                OnDeviceDetached(_gipDeviceInformation);
                _gipDeviceInformation = null;
                if (gipUnSupportedInfo != null)
                {
                    // The vid/pid Sync overload stops the GIP timer whenever it matches a device,
                    // so this tick can end the polling.
                    SyncAtachedStateToIODevice(gipUnSupportedInfo.Item1.Vid, gipUnSupportedInfo.Item1.Pid, true);
                }
                return;
            }
            else if (gipDeviceInfo != null)
            {
                _gipDeviceInformation = gipDeviceInfo.Item1;
                // The same stop applies here. Once a supported GIP device is matched and reported
                // attached, polling ends until StartGIPWatcher runs again.
                SyncAtachedStateToIODevice(gipDeviceInfo.Item1.Vid, gipDeviceInfo.Item1.Pid, true);
            }
        }

        /// <summary>
        /// Finds the first GIPDevice in the given list whose VID and PID both appear in the id of
        /// some enabled device interface, and returns the device together with that interface. It
        /// returns null when the list has no GIP devices or no interface matches.
        /// </summary>
        private Tuple<GIPDevice, DeviceInformation> GetGIPDevice(List<USBDevice> devices)
        {
            Logger.I("GIPDeviceManager.GetGIPDevice");
            // AQS filter that limits the enumeration to enabled device interfaces.
            string selector = "System.Devices.InterfaceEnabled:=System.StructuredQueryType.Boolean#True";

            async Task<DeviceInformationCollection> GetDeviceInfoCollection()
            {
                return await DeviceInformation.FindAllAsync(selector, null, DeviceInformationKind.DeviceInterface);
            }

            // Task.Run moves the async enumeration off the calling context, and .Result blocks
            // this thread until it finishes. This method is called synchronously from the timer
            // tick, from IsDeviceAttached, and through them from discovery.
            var deviceInformation = Task.Run(GetDeviceInfoCollection).Result;
            var gipDevices = devices.Where((device) => device is GIPDevice).ToList();
            if (deviceInformation.Any())
            {
                foreach (var gipDevice in gipDevices)
                {
                    // VID and PID are formatted as four uppercase hex digits and matched as
                    // substrings anywhere in the id. For Vid 0x1234 and Pid 0xABCD, an id
                    // containing "1234" and "ABCD" in any positions matches.
                    var deviceInfo = deviceInformation.FirstOrDefault((d) => d.Id.Contains(gipDevice.Vid.ToString("X4")) && d.Id.Contains(gipDevice.Pid.ToString("X4")));
                    if (deviceInfo != null)
                    {
                        Logger.I($"GipFound Device:{gipDevice.Name} PID: {gipDevice.Pid}");
                        return new Tuple<GIPDevice, DeviceInformation>(gipDevice as GIPDevice, deviceInfo);
                    }
                }
            }

            return null;
        }

        #endregion //MARK: - GIP Watcher Functions

        #region //MARK: - ICustomGameController

        /// <summary>
        /// Returns the provider itself as the controller object. The added and removed callbacks
        /// below take no action.
        /// </summary>
        public object CreateGameController(IGameControllerProvider provider)
        {
            return provider;
        }

        public void OnGameControllerAdded(IGameController value)
        {
        }

        public void OnGameControllerRemoved(IGameController value)
        {
        }

        #endregion

        #region //MARK: - IIODeviceManager Properties

        /// <summary>
        /// Devices from RegisterConfigurations. Discovery and attach handling check this list
        /// first.
        /// </summary>
        List<USBDevice> USBDevices { get; set; }
        /// <summary>
        /// Devices from RegisterUnsupportedConfigurations. Attach events only fall back to this
        /// list when no supported device matches.
        /// </summary>
        List<USBDevice> UnsupportedUSBDevices { get; set; }

        DeviceWatcher WinUSBDeviceWatcher { get; set; }

        /// <summary>
        /// Watcher for the HID selector built from the most recently registered HID configuration.
        /// </summary>
        DeviceWatcher HidDeviceWatcher { get; set; }

        Timer PollDaggerAttachStateTimer { get; set; }

        USBDevice DaggerDevice { get; set; }

        /// <summary>
        /// Observers that have asked for discovery. Only the first observer triggers the full
        /// attach sweep, and StopDiscovery does not remove entries.
        /// </summary>
        List<object> ScanObservers { get; set; }

        static int POLL_DAGGER_INTERAL = 1000;
        static readonly Guid WINUSB_INTERFACE_ID = Guid.Parse("58d07210-27c1-11dd-bd0b-0800200c9a66");
        /// <summary>
        /// Each lock object below guards the member it is named after.
        /// </summary>
        readonly object LOCK_USBDevices = new object();
        readonly object LOCK_UnsupportedUSBDevices = new object();
        readonly object LOCK_IsDiscovering = new object();
        readonly object LOCK_ScanObservers = new object();

        #endregion

        #region //MARK: - IIODeviceManager Lifecycle Methods

        /// <summary>
        /// The lists start empty so that registration, lookups and discovery never see null
        /// collections.
        /// </summary>
        public USBDeviceManager()
        {
            USBDevices = new List<USBDevice>();
            UnsupportedUSBDevices = new List<USBDevice>();
            ScanObservers = new List<object>();
        }

        /// <summary>
        /// Clearing this flag is refused while any supported LINE device is CONNECTED. In that case
        /// it stays true, so GIP attach handling keeps running.
        /// </summary>
        public bool IsDiscovering
        {
            get { return _isDiscovering; }
            set
            {
                if (!value)
                {
                    var giPDevice = USBDevices.Where((device) => device.LogicalTransportType == LOGICAL_TRANSPORT_TYPE.LINE).FirstOrDefault((device) => device.ConnectionState == CONNECTION_STATE.CONNECTED);
                    if (giPDevice != null)
                    {
                        Logger.D("Can't turn off IsDiscovery cause there is one GIP device connected: " + giPDevice.Name);
                        _isDiscovering = true;
                        return;
                    }
                }

                _isDiscovering = value;
            }
        }

        /// <summary>
        /// Adds a device for each configuration that has USB_VID, USB_PID and
        /// USB_LOGICAL_TRANSPORT_TYPE. Values are unboxed directly, so a boxed type other than
        /// UInt16 or the enum throws InvalidCastException. A missing DESCRIPTION key throws
        /// KeyNotFoundException. Configurations are skipped when they duplicate a registered device
        /// (unless ALLOWS_DUPLICATES is true), when VID or PID is zero, when they are WINUSB, or
        /// when the transport is unknown.
        /// </summary>
        public void RegisterConfigurations(List<Dictionary<string, object>> configurations)
        {
            Logger.I("USBDeviceManager.RegisterConfigurations");

            foreach (Dictionary<string, object> config in configurations)
            {
                if (config.ContainsKey("USB_VID") && config.ContainsKey("USB_PID") && config.ContainsKey("USB_LOGICAL_TRANSPORT_TYPE"))
                {
                    if (DeviceForConfigAlreadyRegistered(config))
                    {
                        UInt16 vid = (UInt16)config["USB_VID"];
                        UInt16 pid = (UInt16)config["USB_PID"];
                        LOGICAL_TRANSPORT_TYPE logicalType = (LOGICAL_TRANSPORT_TYPE)config["USB_LOGICAL_TRANSPORT_TYPE"];
                        Logger.W($"Device for config already exists: (vid = 0x{vid.ToString("X")}, pid = 0x{pid.ToString("X")}, logicalType = {logicalType}");
                        continue;
                    }

                    UInt16 vendorID = (UInt16)config["USB_VID"];
                    UInt16 productID = (UInt16)config["USB_PID"];

                    // A zero VID or PID would never match a parsed attach event, because
                    // OnDeviceHIDAttached treats zero as a parse failure.
                    if ((vendorID == 0) || (productID == 0))
                    {
                        Logger.W($"Device has zero VID or PID.  Ignoring.  (VID: 0x{vendorID.ToString("X")}, PID: 0x{productID.ToString("X")})");
                        continue;
                    }

                    LOGICAL_TRANSPORT_TYPE logicalTransportType = (LOGICAL_TRANSPORT_TYPE)config["USB_LOGICAL_TRANSPORT_TYPE"];
                    String name = (String)config["DESCRIPTION"];

                    USBDevice device = null;
                    Logger.D($"Registering IODevice with Name: '{name}', vid: 0x{vendorID.ToString("X")}, pid: 0x{productID.ToString("X")}, logicalType: {logicalTransportType}");
                    if (logicalTransportType == LOGICAL_TRANSPORT_TYPE.HID)
                    {
                        if (config.ContainsKey("HID_USAGE_PAGE") && config.ContainsKey("HID_USAGE_ID"))
                        {
                            device = new HIDDevice(this, config);
                            var selector = Windows.Devices.HumanInterfaceDevice.HidDevice.GetDeviceSelector((UInt16)config["HID_USAGE_PAGE"], (UInt16)config["HID_USAGE_ID"]);
                            // Each HID configuration replaces the watcher, so only the usage page
                            // and usage id of the last HID configuration decide which interfaces
                            // it reports. The watcher is created here but started later, during
                            // discovery.
                            HidDeviceWatcher = null;
                            HidDeviceWatcher = DeviceInformation.CreateWatcher(selector);
                            var hidWatcher = DeviceInformation.CreateWatcher();
                        }
                        else
                        {
                            Logger.E("Missing HID Usage Page or Usage ID.  Ignorning.");
                            continue;
                        }
                    }
                    else if (logicalTransportType == LOGICAL_TRANSPORT_TYPE.WINUSB)
                    {
                        Logger.W("WinUSB not yet supported.  Ignoring.");
                        continue;
                    }
                    else if (logicalTransportType == LOGICAL_TRANSPORT_TYPE.LINE)
                    {
                        device = new GIPDevice(this, config);
                        // Prepares a fresh polling timer without starting it. StartGIPWatcher
                        // starts it during discovery.
                        CreateGIPWatcher();
                    }
                    else
                    {
                        Logger.W($"Unsupported logical transport type: {logicalTransportType.String()}.  Ignoring.");
                        continue;
                    }

                    if (device != null)
                    {
                        // The lock is needed because lookups and the duplicate check read this
                        // list under the same lock.
                        lock (LOCK_USBDevices)
                        {
                            USBDevices.Add(device);
                        }
                    }
                }
                else
                {
                    Logger.T($"Unsupported configuration: {config.String()}.  Ignoring.");
                }
            }
        }

        /// <summary>
        /// Mirrors RegisterConfigurations for the unsupported list, with three differences.
        /// Duplicates are always skipped, because no ALLOWS_DUPLICATES check is made. WINUSB falls
        /// into the generic unsupported-type branch. Configurations missing the required keys are
        /// skipped without logging.
        /// </summary>
        public void RegisterUnsupportedConfigurations(List<Dictionary<string, object>> configurations)
        {
            Logger.I("");
            foreach (Dictionary<string, object> config in configurations)
            {
                if (config.ContainsKey("USB_VID") && config.ContainsKey("USB_PID") && config.ContainsKey("USB_LOGICAL_TRANSPORT_TYPE"))
                {
                    if (UnsupportedDeviceForConfigAlreadyRegistered(config))
                    {
                        UInt16 vid = (UInt16)config["USB_VID"];
                        UInt16 pid = (UInt16)config["USB_PID"];
                        LOGICAL_TRANSPORT_TYPE logicalType = (LOGICAL_TRANSPORT_TYPE)config["USB_LOGICAL_TRANSPORT_TYPE"];
                        Logger.W($"Device for config already exists: (vid = 0x{vid.ToString("X")}, pid = 0x{pid.ToString("X")}, logicalType = {logicalType}");
                        continue;
                    }

                    UInt16 vendorID = (UInt16)config["USB_VID"];
                    UInt16 productID = (UInt16)config["USB_PID"];

                    if ((vendorID == 0) || (productID == 0))
                    {
                        Logger.W($"Device has zero VID or PID.  Ignoring.  (VID: 0x{vendorID.ToString("X")}, PID: 0x{productID.ToString("X")})");
                        continue;
                    }

                    LOGICAL_TRANSPORT_TYPE logicalTransportType = (LOGICAL_TRANSPORT_TYPE)config["USB_LOGICAL_TRANSPORT_TYPE"];
                    String name = (String)config["DESCRIPTION"];

                    USBDevice device = null;
                    Logger.D($"Registering IODevice with Name: '{name}', vid: 0x{vendorID.ToString("X")}, pid: 0x{productID.ToString("X")}, logicalType: {logicalTransportType}");
                    if (logicalTransportType == LOGICAL_TRANSPORT_TYPE.HID)
                    {
                        if (config.ContainsKey("HID_USAGE_PAGE") && config.ContainsKey("HID_USAGE_ID"))
                        {
                            device = new HIDDevice(this, config);
                            var selector = Windows.Devices.HumanInterfaceDevice.HidDevice.GetDeviceSelector((UInt16)config["HID_USAGE_PAGE"], (UInt16)config["HID_USAGE_ID"]);
                            HidDeviceWatcher = null;
                            HidDeviceWatcher = DeviceInformation.CreateWatcher(selector);
                            var hidWatcher = DeviceInformation.CreateWatcher();
                        }
                        else
                        {
                            Logger.E("Missing HID Usage Page or Usage ID.  Ignorning.");
                            continue;
                        }
                    }
                    else if (logicalTransportType == LOGICAL_TRANSPORT_TYPE.LINE)
                    {
                        device = new GIPDevice(this, config);
                        CreateGIPWatcher();
                    }
                    else
                    {
                        Logger.W($"Unsupported logical transport type: {logicalTransportType.String()}.  Ignoring.");
                        continue;
                    }

                    if (device != null)
                    {
                        lock (LOCK_UnsupportedUSBDevices)
                        {
                            UnsupportedUSBDevices.Add(device);
                        }
                    }
                }
            }
        }

        #endregion

        #region //MARK: - IIODeviceManager Device Discovery Methods

        /// <summary>
        /// Looks a device up by IDENTIFIER_UUID_STR alone. MatchesConfiguration is not consulted on
        /// this path.
        /// </summary>
        public IIODevice Device(Dictionary<string, object> config)
        {
            return DeviceMatchingConfiguration(config, true);
        }

        public IIODevice UnsupportedDevice(Dictionary<string, object> config)
        {
            return UnsupportedDeviceMatchingConfiguration(config, true);
        }

        public void StartDiscovery(object observer, bool ignoreBackgroundState = false)
        {
            InternalStartDiscovery(observer, false, ignoreBackgroundState);
        }
        /// <summary>
        /// Same as StartDiscovery, but HID devices take the other-endpoint path: every attached HID
        /// device is reported instead of only the first, and a completed HID watcher is restarted.
        /// </summary>
        public void StartDiscoveryForOtherEndpoint(object observer, bool ignoreBackgroundState = false)
        {
            InternalStartDiscovery(observer, true, ignoreBackgroundState);
        }

        /// <summary>
        /// Everything runs under the observer lock, in two phases. The first phase resumes
        /// discovery when observers exist but IsDiscovering was cleared, as happens after
        /// StopDiscovery. The second phase, only in the foreground or when ignoreBackgroundState is
        /// set, runs the full sweep for the first observer and then registers the observer.
        /// </summary>
        private void InternalStartDiscovery(object observer, bool isForOtherEndpoint, bool ignoreBackgroundState = false)
        {
            lock (LOCK_ScanObservers)
            {
                Logger.T($"observer: {observer}");

                if (ScanObservers.Any() && !IsDiscovering)
                {
                    Logger.D("Stopping Internal scan cause there is already one in place");
                    StartGIPWatcher();
                    // HidDeviceWatcher is only set when a HID config has been registered;
                    // otherwise the status is null and the HID watcher is left alone.
                    var watcherStatus = HidDeviceWatcher?.Status;
                    Logger.D($"DeviceWatcherStatus: {watcherStatus}");
                    // HID watcher restart for the other-endpoint request, done only once its
                    // enumeration has completed.
                    if (isForOtherEndpoint && watcherStatus == DeviceWatcherStatus.EnumerationCompleted)
                    {
                        HidDeviceWatcher.Stop();
                        StartHIDWatchter();
                    }
                    // On a normal request the first attached HID device is reported and the loop
                    // ends. On an other-endpoint request every attached HID device is reported.
                    // Detached devices are not reported on this path.
                    foreach (var device in USBDevices.Where(d => d.LogicalTransportType == LOGICAL_TRANSPORT_TYPE.HID))
                    {
                        var isAttached = IsDeviceAttached(device);
                        if (isAttached && isForOtherEndpoint == false)
                        {
                            SyncAtachedStateToIODevice(device, isAttached);
                            break;
                        }
                        else if (isAttached)
                        {
                            if (isForOtherEndpoint)
                            {
                                SyncAtachedStateToIODevice(device, isAttached);
                            }
                        }
                    }
                    IsDiscovering = true;
                }

                // The non-short-circuit | evaluates both bools, with the same truth value as ||.
                if (GlobalState.Instance.IsAppInForeground | ignoreBackgroundState)
                {
                    // The full sweep only happens when no observer is registered yet. Later
                    // observers are just added below.
                    if (ScanObservers.Count == 0)
                    {
                        lock (LOCK_IsDiscovering)
                        {
                            lock (LOCK_IsDiscovering)
                            {
                                foreach (var device in USBDevices)
                                {
                                    var logicalTransportType = device.LogicalTransportType;
                                    if (logicalTransportType == LOGICAL_TRANSPORT_TYPE.HID)
                                    {
                                        bool isAttached = IsDeviceAttached(device);
                                        // Both attached and detached results are pushed, so device
                                        // objects match current presence after the first discovery
                                        // request.
                                        SyncAtachedStateToIODevice(device, isAttached);
                                    }
                                    else if (logicalTransportType == LOGICAL_TRANSPORT_TYPE.WINUSB)
                                    {
                                        Logger.W("WinUSB not yet supported.");
                                    }

                                    else if (logicalTransportType == LOGICAL_TRANSPORT_TYPE.LINE)
                                    {
                                        StartGIPWatcher();
                                    }
                                }

                                foreach (var device in UnsupportedUSBDevices)
                                {
                                    if (device.LogicalTransportType == LOGICAL_TRANSPORT_TYPE.HID)
                                    {
                                        // Only attached-state changes go to unsupported HID
                                        // devices here, through the unsupported notification path.
                                        SyncUnsupportedAttachedStateToIODevice(device, IsDeviceAttached(device));
                                    }
                                }
                                var watcherStatus = HidDeviceWatcher?.Status;
                                Logger.D($"DeviceWatcherStatus: {watcherStatus}");
                                // Starts the watchers only when the HID watcher is not running
                                // (Created, Stopped or Aborted). A null watcher matches none of
                                // these statuses, so nothing is started through this branch.
                                if (watcherStatus == DeviceWatcherStatus.Aborted || watcherStatus == DeviceWatcherStatus.Stopped || watcherStatus == DeviceWatcherStatus.Created)
                                {
                                    StartGIPWatcher();
                                    StartHIDWatchter();
                                }
                            }
                            IsDiscovering = true;
                        }
                    }
                    // Contains uses Equals, so each observer is held at most once, and a repeated
                    // request from the same observer skips this block.
                    if (!ScanObservers.Contains(observer))
                    {
                        ScanObservers.Add(observer);
                        // When no HID configuration was registered, the watcher is null and
                        // reading Status throws. The exception is only logged, and the observer
                        // stays in the list.
                        try
                        {
                            var status = HidDeviceWatcher.Status;
                            Logger.D($"DeviceWatcherStatus: {status}");
                            if (status == DeviceWatcherStatus.EnumerationCompleted)
                            {
                                HidDeviceWatcher.Start();
                            }
                            IsDiscovering = true;
                        }
                        catch (Exception e)
                        {
                            Logger.E(e.Message);
                        }
                    }
                }
                else
                {
                    Logger.W("Ignoring request to start discovery because app is not in foreground and 'ignoreBackgroundState' is set to 'false'.");
                }
            }
        }

        /// <summary>
        /// Stops GIP polling and asks to clear IsDiscovering, which the setter may refuse. The
        /// observer stays in ScanObservers and the HID watcher is left running.
        /// </summary>
        public void StopDiscovery(object observer)
        {
            lock (LOCK_ScanObservers)
            {
                Logger.T($"observer: {observer}");
                StopGIPWatcher();
                IsDiscovering = false;
            }
        }
        #endregion

        #region //MARK: - Private Methods

        /// <summary>
        /// Only the first registered device that matches decides the result. Example: a matching
        /// device exists and the configuration has ALLOWS_DUPLICATES = true, so this returns false
        /// and the configuration is registered again.
        /// </summary>
        private bool DeviceForConfigAlreadyRegistered(Dictionary<string, object> config)
        {
            lock (LOCK_USBDevices)
            {
                foreach (USBDevice existingDevice in USBDevices)
                {
                    if (existingDevice.MatchesConfiguration(config))
                    {
                        return !config.ContainsKey("ALLOWS_DUPLICATES") || !(Boolean)config["ALLOWS_DUPLICATES"];
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike the supported check, any match counts as a duplicate.
        /// </summary>
        private bool UnsupportedDeviceForConfigAlreadyRegistered(Dictionary<string, object> config)
        {
            lock (LOCK_UnsupportedUSBDevices)
            {
                foreach (USBDevice existingDevice in UnsupportedUSBDevices)
                {
                    if (existingDevice.MatchesConfiguration(config))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// With useUuid, the device's own IDENTIFIER_UUID_STR value is compared by Equals, and a
        /// device without that key throws KeyNotFoundException. Without useUuid, the first device
        /// whose MatchesConfiguration accepts the configuration is returned. Null means no match.
        /// </summary>
        private USBDevice DeviceMatchingConfiguration(Dictionary<string, object> config, Boolean useUuid = false)
        {
            lock (LOCK_USBDevices)
            {
                foreach (USBDevice existingDevice in USBDevices)
                {
                    if (useUuid)
                    {
                        if (!existingDevice.Configuration["IDENTIFIER_UUID_STR"].Equals(config["IDENTIFIER_UUID_STR"]))
                        {
                            continue;
                        }
                        return existingDevice;
                    }
                    if (existingDevice.MatchesConfiguration(config))
                    {
                        return existingDevice;
                    }
                }
            }
            return null;
        }

        private USBDevice UnsupportedDeviceMatchingConfiguration(Dictionary<string, object> config, Boolean useUuid = false)
        {
            lock (LOCK_UnsupportedUSBDevices)
            {
                foreach (USBDevice existingDevice in UnsupportedUSBDevices)
                {
                    if (useUuid)
                    {
                        if (!existingDevice.Configuration["IDENTIFIER_UUID_STR"].Equals(config["IDENTIFIER_UUID_STR"]))
                        {
                            continue;
                        }
                        return existingDevice;
                    }
                    if (existingDevice.MatchesConfiguration(config))
                    {
                        return existingDevice;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the text between "PID_" and the next delimiter, prefixed with "0x" so that
        /// Convert.ToUInt16(s, 16) accepts it. For ids containing "HID", the delimiter is the
        /// earlier of "&amp;" and "#". Otherwise it is "#". Example:
        /// "\\?\HID#VID_1234&amp;PID_ABCD&amp;IG_00#x" gives "ABCD&amp;IG_00#x", where "&amp;" is
        /// at 4 and "#" at 10, so the result is "0xABCD". A missing delimiter makes the length -1,
        /// and Substring throws; callers catch that.
        /// </summary>
        private static string GetProductIdFromDeviceInfo(string deviceInformation)
        {
            var pidPos = deviceInformation.IndexOf("PID_") + 4;
            var deviceInfoString = deviceInformation.Substring(pidPos);
            int index = deviceInformation.Contains("HID") ? deviceInfoString.IndexOf("&") : deviceInfoString.IndexOf("#");
            int index1 = deviceInfoString.IndexOf("#");
            if (index < index1)
            {
                index1 = index;
            }
            var productId = deviceInfoString.Substring(0, index1);
            return "0x" + productId;
        }

        /// <summary>
        /// Takes the text between "VID_" and the next "&amp;". Example:
        /// "...VID_1234&amp;PID_ABCD..." gives "0x1234". With no "&amp;" after it, Substring throws
        /// and the caller's catch handles it.
        /// </summary>
        private static string GetVendorIdFromDeviceinfo(string deviceInformation)
        {
            var vidpos = deviceInformation.IndexOf("VID_") + 4;
            var deviceInfoString = deviceInformation.Substring(vidpos);
            int index = deviceInfoString.IndexOf("&");
            var vendorID = deviceInfoString.Substring(0, index);
            return "0x" + vendorID;
        }

        /// <summary>
        /// Applies one VID/PID state change to both lists: supported devices first, then
        /// unsupported ones.
        /// </summary>
        private void SyncAtachedStateToIODevice(UInt16 vid, UInt16 pid, bool attached)
        {

            Logger.T("");

            SyncAtachedStateToIODevice(USBDevices, vid, pid, attached);
            SyncUnsupportedAttachedStateToIODevice(UnsupportedUSBDevices, vid, pid, attached);
        }
        /// <summary>
        /// Notifies one supported device. A GIP device also gets OnUnAttached on detach, and an
        /// attached HID device stops GIP polling.
        /// </summary>
        private void SyncAtachedStateToIODevice(USBDevice device, bool attached)
        {
            Logger.I($"{(attached ? "Attaching" : "Detatching")} device named: '{device.Name}', guid: {device.Guid}");
            device.AttachedStateChanged(attached);
            if (!attached && (device as GIPDevice) != null)
            {
                (device as GIPDevice).OnUnAttached();
            }
            if (attached && device as HIDDevice != null)
            {
                StopGIPWatcher();
            }
        }

        /// <summary>
        /// Unlike the supported overload, this does not break, so every unsupported device with
        /// this VID/PID is notified. HID devices are also forced to DETACHED on detach.
        /// </summary>
        private void SyncUnsupportedAttachedStateToIODevice(List<USBDevice> devices, UInt16 vid, UInt16 pid, bool attached)
        {


            foreach (USBDevice device in devices)
            {
                if (device.Vid == vid && device.Pid == pid)
                {
                    Logger.I($"{(attached ? "Attaching" : "Detatching")} device named: '{device.Name}', guid: {device.Guid}");
                    device.UnsupportedAttachedStateChanged(attached);
                    if (!attached && device as HIDDevice != null)
                    {
                        (device as HIDDevice).OnUnAttached();
                        (device as HIDDevice).ConnectionState = CONNECTION_STATE.DETACHED;
                    }
                }
            }
        }

        /// <summary>
        /// Single-device form of the unsupported notification. Used when an attach event or
        /// discovery has already picked the device.
        /// </summary>
        private void SyncUnsupportedAttachedStateToIODevice(USBDevice device, bool attached)
        {
            Logger.I($"{(attached ? "Attaching" : "Detatching")} device named: '{device.Name}', guid: {device.Guid}");
            device.UnsupportedAttachedStateChanged(attached);
            if (!attached && device as HIDDevice != null)
            {
                (device as HIDDevice).OnUnAttached();
                (device as HIDDevice).ConnectionState = CONNECTION_STATE.DETACHED;
            }
        }

        /// <summary>
        /// Stops at the first supported device with this VID/PID. GIP polling is stopped on any
        /// match, whether the event is an attach or a detach, and before the device is notified.
        /// </summary>
        private void SyncAtachedStateToIODevice(List<USBDevice> devices, UInt16 vid, UInt16 pid, bool attached)
        {
            foreach (USBDevice device in devices)
            {
                if (device.Vid == vid && device.Pid == pid)
                {
                    Logger.I($"{(attached ? "Attaching" : "Detatching")} device named: '{device.Name}', guid: {device.Guid}");
                    StopGIPWatcher();
                    device.AttachedStateChanged(attached);
                    if (!attached && device as HIDDevice != null)
                    {
                        (device as HIDDevice).OnUnAttached();
                    }
                    if (!attached && (device as GIPDevice) != null)
                    {
                        (device as GIPDevice).OnUnAttached();
                    }
                    if (attached && device as HIDDevice != null)
                    {
                        StopGIPWatcher();
                    }
                    break;
                }
            }
        }

        //MARK: - Device Attach

        private void OnDeviceHIDAttached(DeviceWatcher sender, DeviceInformation deviceInfo)
        {
            // Handles a newly reported device interface. VID and PID are parsed from its id. A
            // parse failure leaves both at zero, and the check below then drops the device. The
            // device is only acted on while IsDiscovering is true.
            Logger.T("");

            UInt16 vendorId = 0;
            UInt16 productId = 0;
            try
            {
                vendorId = Convert.ToUInt16(GetVendorIdFromDeviceinfo(deviceInfo.Id), 16);
                productId = Convert.ToUInt16(GetProductIdFromDeviceInfo(deviceInfo.Id), 16);
            }
            catch (Exception e)
            {
                Logger.E(e.Message);
                Logger.W("deviceInfo.Id string in unexpected format -- can't get VID & PID. Ignoring device.");
            }

            if (vendorId != 0 && productId != 0 && deviceInfo != null && deviceInfo.Id != null)
            {
                if (IsDiscovering)
                {
                    var vidString = vendorId.ToString("X");
                    var pidString = productId.ToString("X");
                    Logger.I($"vid: 0x{vidString}, pid: 0x{pidString}");
                    bool found = false;
                    // Supported HID and LINE devices are checked first. The first VID/PID match is
                    // reported attached, and unsupported devices are not checked.
                    foreach (USBDevice device in USBDevices)
                    {
                        var logicalTransportType = device.LogicalTransportType;

                        if (logicalTransportType == LOGICAL_TRANSPORT_TYPE.HID || logicalTransportType == LOGICAL_TRANSPORT_TYPE.LINE)
                        {
                            var deviceVid = device.Vid.ToString("X");
                            var devicePid = device.Pid.ToString("X");
                            Logger.I($"Checking registered VID: 0x{deviceVid}, PID: 0x{devicePid}, Name: {device.Name}");
                            if (device.Vid == vendorId && device.Pid == productId)
                            {
                                found = true;
                                SyncAtachedStateToIODevice(device, true);
                                break;
                            }
                        }
                    }
                    // Fallback to the unsupported list. Only its first match is notified.
                    if (!found)
                    {
                        Logger.I("No matching registered device found.");
                        foreach (USBDevice device in UnsupportedUSBDevices)
                        {
                            var logicalTransportType = device.LogicalTransportType;

                            if (logicalTransportType == LOGICAL_TRANSPORT_TYPE.HID || logicalTransportType == LOGICAL_TRANSPORT_TYPE.LINE)
                            {
                                var supVid = device.Vid.ToString("X");
                                var supPid = device.Pid.ToString("X");
                                Logger.I($"Checking un supported VID: 0x{supVid}, PID: 0x{supPid}, Name: {device.Name}");
                                if (device.Vid == vendorId && device.Pid == productId)
                                {
                                    SyncUnsupportedAttachedStateToIODevice(device, true);
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    Logger.D($"Ignoring newly attached device cause IsDiscovering: {IsDiscovering}");
                }
            }
            else
            {
                Logger.D($"Ignoring newly attached device when watching is disabled: vid: 0x{ vendorId.ToString("X")}, pid: 0x{productId.ToString("X")}");
            }
        }

        /// <summary>
        /// Handles a removed device interface. Parsing is done as in the attach path, and a failure
        /// is logged and the device ignored.
        /// </summary>
        private void OnDeviceDetached(DeviceWatcher sender, DeviceInformationUpdate deviceInformationUpdate)
        {
            Logger.I("");
            if (deviceInformationUpdate != null)
            {
                // As in the attach path, a parse failure here is logged and the device is ignored.
                int VId;
                int PId;
                try
                {
                    VId = Convert.ToInt32(GetVendorIdFromDeviceinfo(deviceInformationUpdate.Id), 16);
                    PId = Convert.ToInt32(GetProductIdFromDeviceInfo(deviceInformationUpdate.Id), 16);
                }
                catch (Exception e)
                {
                    Logger.E(e.Message);
                    Logger.W("deviceInformationUpdate.Id string in unexpected format -- can't get VID & PID. Ignoring device.");
                    return;
                }
                Logger.D($"vid: 0x{ VId.ToString("X")}, pid: 0x{PId.ToString("X")}");
                // Reports the detach by VID/PID to both lists, whatever the IsDiscovering state.
                SyncAtachedStateToIODevice((UInt16)VId, (UInt16)PId, false);
                
                // Then every supported GIPDevice is marked detached, whether or not its VID/PID
                // matched the removed interface.
                USBDevices.Where(device => device is GIPDevice).ForEach(item => item.AttachedStateChanged(false));
            }
        }

        /// <summary>
        /// Detach path used by the GIP poll. It receives the last polled device, which may be null
        /// when no GIP device was ever found.
        /// </summary>
        private void OnDeviceDetached(GIPDevice deviceInformation)
        {
            Logger.I("");
            if (deviceInformation != null)
            {
                Logger.D($"vid: 0x{ deviceInformation.Vid.ToString("X")}," + $" pid: 0x{deviceInformation.Pid.ToString("X")}");
                SyncAtachedStateToIODevice(deviceInformation.Vid, deviceInformation.Pid, false);
            }
        }

        /// <summary>
        /// Presence check used by discovery. HID builds a selector from usage page, usage id, VID
        /// and PID, and blocks on FindAllAsync; any result means attached. WINUSB and unknown
        /// transports return false.
        /// </summary>
        private Boolean IsDeviceAttached(USBDevice device)
        {
            LOGICAL_TRANSPORT_TYPE logicalTransportType = device.LogicalTransportType;
            if (logicalTransportType == LOGICAL_TRANSPORT_TYPE.HID)
            {
                String selector = HidDevice.GetDeviceSelector(((HIDDevice)device).UsagePage, ((HIDDevice)device).UsageID, ((HIDDevice)device).Vid, ((HIDDevice)device).Pid);
                async Task<DeviceInformationCollection> foo()
                {
                    return await DeviceInformation.FindAllAsync(selector);
                };
                if (Task.Run(foo).Result.Any())
                {
                    Logger.I($"Device named: '{device.Name}', vid: 0x{device.Vid.ToString("X")}, pid: 0x{device.Pid.ToString("X")} is attached.");
                    return true;
                }
            }
            else if (logicalTransportType == LOGICAL_TRANSPORT_TYPE.WINUSB)
            {
                Logger.W("WinUSB not yet supported.");
            }
            else if (logicalTransportType == LOGICAL_TRANSPORT_TYPE.LINE)
            {
                // For LINE, the answer is whether any supported GIP device has a matching
                // interface, not only this device.
                return GetGIPDevice(USBDevices) != null;
            }
            return false;
        }

        #endregion
    }
}
