/*
 * Keeps two registries of BLEDevice objects built from configuration dictionaries, one for
 * supported devices and one for unsupported devices, and binds Android LE scan results to them.
 * Callers register configurations and then call StartDiscovery with an observer: the first
 * observer starts a low-latency scan, and the StopDiscovery that empties the observer set stops
 * it. Each named result reaching OnScanResult goes to OnDiscoveredDevice. That method attaches it
 * to the first matching unattached supported device, subject to an optional RSSI floor, or else to
 * a matching unattached unsupported one. As a BroadcastReceiver it also follows adapter power
 * changes: it restarts the scan when Bluetooth comes back on and force-detaches active devices
 * when it turns off. Separate lock objects guard the device lists, the observer set and the
 * discovery and scanning flags.
 */
using System.Collections.Generic;
using Android.Bluetooth;
using Android.App;
using Android.Content;
using Android.Bluetooth.LE;
using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Platform.Extensions;
using System.Threading;

namespace RENNONOR.Platform.Android.DependencyService.Platform
{
    /// <summary>
    /// Passed to BLEScanCallback as its handler and registered in StartScan as the receiver for
    /// adapter state broadcasts.
    /// </summary>
    public class BLEDeviceManager : BroadcastReceiver, IIODeviceManager, IScanCallbackHandler
    {
        //Android specific properties
        BluetoothManager BluetoothManager { get; set; }
        /// <summary>
        /// Read again from the adapter on every StartScan; StopScan uses the last value read and
        /// only logs when it is null.
        /// </summary>
        BluetoothLeScanner Scanner { get; set; }
        /// <summary>
        /// Set true after a successful start and false on power-off or a failed start;
        /// OnBTPoweredOn restarts scanning only while this is false.
        /// </summary>
        bool IsScanning { get; set; }

        //Manager properties
        private string DEFAULT_CLASSNAME = "RENNONOR.Platform.Android.DependencyService.Platform.BLEDevice";
        /// <summary>
        /// Each lock object guards one piece of state: the scanning flag, the supported list, the
        /// unsupported list, the discovery flag and the observer set.
        /// </summary>
        private readonly object LOCK_IsScanning = new object();
        readonly object LOCK_BLEDevices = new object();
        readonly object LOCK_UnsupportedDevices = new object();
        readonly object LOCK_IsDiscovering = new object();
        readonly object LOCK_ScanObservers = new object();

        /// <summary>
        /// Supported devices, which OnDiscoveredDevice tries before the unsupported list.
        /// </summary>
        List<BLEDevice> BLEDevices { get; set; }
        /// <summary>
        /// A scan result reaches these only when no supported device accepted it.
        /// </summary>
        List<BLEDevice> UnsupportedBLEDevices { get; set; }
        BLEScanCallback ScanCallback { get; set; }

        /// <summary>
        /// Counts consecutive StartScan attempts that found no scanner; it is reset to zero only
        /// after a scan actually starts.
        /// </summary>
        private int _startScanRetries;
    
        /// <summary>
        /// The scan runs while this set is non-empty; Contains and Remove use the observers' own
        /// equality.
        /// </summary>
        List<object> ScanObservers { get; set; }

        public BLEDeviceManager()
        {
            Logger.D("");

            BLEDevices = new List<BLEDevice>();
            UnsupportedBLEDevices = new List<BLEDevice>();
            ScanObservers = new List<object>();

            this.IsDiscovering = false;
            this.IsScanning = false;

            // StartScan reads the LE scanner from this manager's adapter later, because the
            // scanner is null while Bluetooth is off.
            this.BluetoothManager = (BluetoothManager)Application.Context.GetSystemService (Application.BluetoothService);
            // The same callback instance is passed to every StartScan and StopScan, so the scanner
            // can pair each stop with its start.
            this.ScanCallback = new BLEScanCallback (this);
            _startScanRetries = 0;
        }

        /// <summary>
        /// For each configuration, builds a device of the configured class unless a matching device
        /// already exists and duplicates are not allowed. Example: registering one config twice
        /// adds one device, but two are added if it carries ALLOWS_DUPLICATES = true.
        /// </summary>
        public void RegisterConfigurations (List<Dictionary<string, object>> configurations)
        {
            Logger.D($"configurations: {configurations}");

            foreach (var config in configurations) 
            { 
                if (!DeviceForConfigAlreadyRegistered (config))
                {
                    var className = DEFAULT_CLASSNAME;
                    if (config.ContainsKey ("CUSTOM_CLASS_NAME")) {
                        className = (string)config ["CUSTOM_CLASS_NAME"];
                    }

                    Logger.D ("Creating new " + className + " for config: " + config.String ());

                    // An unknown class name makes Type.GetType return null, and CreateInstance
                    // then throws.
                    BLEDevice newDevice = (BLEDevice)System.Activator.CreateInstance (
                        System.Type.GetType (className), new object[] { config });

                    lock (LOCK_BLEDevices)
                    {
                        BLEDevices.Add (newDevice);
                    }
                }
                else
                {
                    Logger.W ("Device for config already exists.");
                }
            }
        }

        /// <summary>
        /// Follows the same flow as RegisterConfigurations, but checks against and adds to the
        /// unsupported list.
        /// </summary>
        public void RegisterUnsupportedConfigurations(List<Dictionary<string, object>> configurations)
        {
            Logger.D($"unsupported configurations: {configurations}");

            foreach (var config in configurations)
            {
                if (!UnsupportedDeviceForConfigAlreadyRegistered(config))
                {
                    var className = DEFAULT_CLASSNAME;
                    if (config.ContainsKey("CUSTOM_CLASS_NAME"))
                    {
                        className = (string)config["CUSTOM_CLASS_NAME"];
                    }

                    Logger.D("Creating new " + className + " for config: " + config.String());

                    BLEDevice newDevice = (BLEDevice)System.Activator.CreateInstance(
                        System.Type.GetType (className), new object[] { config });

                    lock (LOCK_UnsupportedDevices)
                    {
                        UnsupportedBLEDevices.Add(newDevice);
                    }
                }
                else
                {
                    Logger.W("Device for config already exists.");
                }
            }
        }

        /// <summary>
        /// Matches on IDENTIFIER_UUID_STR alone and returns the first supported device with an
        /// equal value, or null.
        /// </summary>
        public IIODevice Device (Dictionary<string, object> config)
        {
            return DeviceMatchingConfiguration (config, true);
        }

        /// <summary>
        /// Matches on IDENTIFIER_UUID_STR alone and returns the first unsupported device with an
        /// equal value, or null.
        /// </summary>
        public IIODevice UnsupportedDevice (Dictionary<string, object> config)
        {
            return UnsupportedDeviceMatchingConfiguration (config, true);
        }

        public void StartDiscoveryForOtherEndpoint(object observer, bool ignoreBackgroundState = false)
        {
        }

        /// <summary>
        /// Adds an observer to the discovery set, and only when the set was empty does it start the
        /// scan and raise IsDiscovering. Requests made while the app is in the background are
        /// dropped unless ignoreBackgroundState is true, and adding an observer that is already
        /// present changes nothing.
        /// </summary>
        public void StartDiscovery (object observer, bool ignoreBackgroundState = false)
        {
            lock (LOCK_ScanObservers) {
                Logger.T ($"observer: {observer}");

                bool shouldScan = GlobalState.Instance.IsAppInForeground || ignoreBackgroundState;

                if (shouldScan) {
                    if (ScanObservers.Count == 0) {
                        lock (LOCK_IsDiscovering) {
                            lock (LOCK_IsDiscovering) {
                                StartScan ();
                            }

                            // This is set even when StartScan found no scanner, which lets
                            // OnBTPoweredOn start the scan later once the adapter reports On.
                            IsDiscovering = true;
                        }
                    }

                    if (!ScanObservers.Contains (observer)) {
                        ScanObservers.Add (observer);
                    }
                } else {
                    Logger.W ("Ignoring request to start discovery because app is not in foreground and 'ignoreBackgroundState' is set to 'false'.");
                }
            }
        }

        /// <summary>
        /// Removes the observer and stops the scan once none remain; this also happens when the
        /// observer was never added and the set is already empty.
        /// </summary>
        public void StopDiscovery (object observer)
        {
            lock (LOCK_ScanObservers) {
                Logger.T ($"observer: {observer}");

                ScanObservers.Remove (observer);

                if (ScanObservers.Count == 0) {
                    lock (LOCK_IsDiscovering) {
                        StopScan ();

                        IsDiscovering = false;
                    }
                }
            }
        }

        public bool IsDiscovering { get; set; }
        #region Scanning Delegate Methods

        /// <summary>
        /// Gets the LE scanner, registers for adapter state changes, clears idle attachments and
        /// starts an unfiltered low-latency scan. With no scanner it sleeps and retries through
        /// recursion, which the re-entrant monitor allows. Example: with Bluetooth off, attempts 1
        /// to 4 each retry after 400 ms, and attempt 5 gives up with IsScanning false after about
        /// 1.6 s. Because the counter is not reset after giving up, a later call makes only a
        /// single attempt.
        /// </summary>
        private void StartScan ()
        {
            try {
                lock(LOCK_IsScanning) {

                    _startScanRetries++;

                    Scanner = BluetoothManager.Adapter.BluetoothLeScanner;

                    if (Scanner != null) {
                        Application.Context.RegisterReceiver((BroadcastReceiver) this,
                            new IntentFilter (BluetoothAdapter.ActionStateChanged));

                        // Frees idle devices so that this scan's results can attach to them again.
                        RemoveUnusedDiscoveredDevices ();

                        // We currently don't allow scanning for other devices.
                        Logger.I ("Starting LE scan...");

                        var settings = new ScanSettings.Builder ()
                            .SetScanMode (global::Android.Bluetooth.LE.ScanMode.LowLatency)
                            .Build ();

                        // A filter with no criteria matches every advertisement; matching against
                        // registered devices is done in OnDiscoveredDevice.
                        var filter = new ScanFilter.Builder ().Build ();
                        var filters = new List<ScanFilter> ();
                        filters.Add (filter);

                        Scanner.StartScan (filters, settings, ScanCallback);

                        IsScanning = true;

                        _startScanRetries = 0;
                    } else if (_startScanRetries < 5) {
                        Logger.I ($"Re-trying StartScan(): {_startScanRetries}");
                        IsScanning = false;

                        // When reached from StartDiscovery, this sleep also holds
                        // LOCK_ScanObservers and LOCK_IsDiscovering.
                        Thread.Sleep (400);

                        StartScan ();
                    }
                }
            } catch (System.NullReferenceException ex) {
                // A NullReferenceException, for example from a null adapter, is logged and leaves
                // IsScanning false; other exceptions propagate to the caller.
                Logger.E ($"StartScan(): {ex}");
                Logger.I ($"Counter =  {_startScanRetries}");
                IsScanning = false;
            }
        }

        /// <summary>
        /// Errors thrown by the platform's StopScan are logged rather than rethrown, and IsScanning
        /// is left for the caller to update.
        /// </summary>
        private void StopScan ()
        {
            if (Scanner != null) {
                try {
                    Logger.I ("Stopping LE scan...");
                    Scanner.StopScan (ScanCallback);
                } catch (System.Exception e) {
                    Logger.E ($"Exception: {e}");
                }
            } else {
                Logger.E ("Attempting to stop discovery when BluetoothLEScanner is null.");
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// With useUuid set, it returns the first device whose IDENTIFIER_UUID_STR equals the
        /// config's and never calls MatchesConfiguration. Otherwise it returns the first device
        /// whose MatchesConfiguration accepts the config. A missing IDENTIFIER_UUID_STR key throws
        /// KeyNotFoundException when useUuid is set.
        /// </summary>
        BLEDevice DeviceMatchingConfiguration (Dictionary<string, object> config,  bool useUuid = false)
        {
            lock (LOCK_BLEDevices)
            {
                foreach (BLEDevice device in BLEDevices)
                {
                    if (useUuid)
                    {
                        if (!(device.Configuration["IDENTIFIER_UUID_STR"]).Equals(config["IDENTIFIER_UUID_STR"]))
                        {
                            continue;
                        }
                        return device;
                    }

                    if (device.MatchesConfiguration (config))
                    {
                        return device;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Performs the same two kinds of lookup over the unsupported list.
        /// </summary>
        BLEDevice UnsupportedDeviceMatchingConfiguration(Dictionary<string, object> config, bool useUuid = false)
        {
            lock (LOCK_UnsupportedDevices)
            {
                foreach (BLEDevice device in UnsupportedBLEDevices)
                {
                    if (useUuid)
                    {
                        if (!(device.Configuration["IDENTIFIER_UUID_STR"]).Equals(config["IDENTIFIER_UUID_STR"]))
                        {
                            continue;
                        }
                        return device;
                    }

                    if (device.MatchesConfiguration(config))
                    {
                        return device;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Skips devices that already hold a DiscoveredBluetoothDevice, so each device keeps at
        /// most one scan result until RemoveUnusedDiscoveredDevices clears it.
        /// </summary>
        BLEDevice UnattachedDeviceMatchingDiscoveredBluetoothDevice (DiscoveredBluetoothDevice discoveredBluetoothDevice)
        {
            lock (LOCK_BLEDevices) 
            {
                foreach (BLEDevice device in BLEDevices)
                {
                    if (device.MatchesDiscoveredBluetoothDevice (discoveredBluetoothDevice) && device.DiscoveredBluetoothDevice == null) 
                    {
                        return device;
                    }
                }

                return null;
            }
        }

        BLEDevice UnattachedUnsupportedDeviceMatchingDiscoveredBluetoothDevice(DiscoveredBluetoothDevice discoveredBluetoothDevice)
        {
            lock (LOCK_UnsupportedDevices)
            {
                foreach (BLEDevice device in UnsupportedBLEDevices)
                {
                    if (device.MatchesDiscoveredBluetoothDevice(discoveredBluetoothDevice) && device.DiscoveredBluetoothDevice == null)
                    {
                        return device;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Unlike the unattached lookup, this returns a match whether or not it is already
        /// attached.
        /// </summary>
        BLEDevice DeviceMatchingDiscoveredBluetoothDevice (DiscoveredBluetoothDevice discoveredBluetoothDevice)
        {
            lock (LOCK_BLEDevices) {
                foreach (BLEDevice device in BLEDevices) {
                    if (device.MatchesDiscoveredBluetoothDevice (discoveredBluetoothDevice)) {
                        return device;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Clears the discovered handle of every supported device that is neither connected nor
        /// connecting, while active connections keep theirs. Unsupported devices are not touched.
        /// </summary>
        void RemoveUnusedDiscoveredDevices ()
        {
            Logger.D ();

            Logger.I ("Removing unused discovered devices...");

            foreach (BLEDevice device in BLEDevices)
            {
                if (device.DiscoveredBluetoothDevice != null && device.ConnectionState != CONNECTION_STATE.CONNECTED
                    && device.ConnectionState != CONNECTION_STATE.CONNECTING)
                {
                    Logger.D ("Removing discovered device for BLEDevice with config: " + device.Configuration.String ());
                    device.DiscoveredBluetoothDevice = null;
                }
            }
        }

        #endregion

        #region Registration Helper Methods

        /// <summary>
        /// Returns true when a matching device exists and the config lacks ALLOWS_DUPLICATES or
        /// sets it false. With ALLOWS_DUPLICATES true the result is always false, so the device is
        /// added; a value that is not a bool makes the cast throw.
        /// </summary>
        bool DeviceForConfigAlreadyRegistered (Dictionary<string, object> config)
        {
            lock (LOCK_BLEDevices) {
                foreach (BLEDevice device in BLEDevices) {
                    if (device.MatchesConfiguration (config)) {
                        if (config.ContainsKey ("ALLOWS_DUPLICATES") && (bool)config ["ALLOWS_DUPLICATES"]) {
                            return false;
                        } else {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Applies the same duplicate rule to the unsupported list.
        /// </summary>
        bool UnsupportedDeviceForConfigAlreadyRegistered(Dictionary<string, object> config)
        {
            lock (LOCK_UnsupportedDevices)
            {
                foreach (BLEDevice device in UnsupportedBLEDevices) {
                    if (device.MatchesConfiguration(config))
                    {
                        if (config.ContainsKey("ALLOWS_DUPLICATES") && (bool)config ["ALLOWS_DUPLICATES"])
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        #endregion

        #region BLEScanCallback Handler Methods

        /// <summary>
        /// Tries an unattached supported match first and attaches it only if its RSSI meets
        /// BLE_MINIMUM_RSSI_THRESHOLD, when that key exists. Example: a threshold of -70 accepts
        /// -65 and rejects -80. If nothing was attached, including a supported match rejected for
        /// weak signal, the result goes to the first unattached unsupported match, which is
        /// attached and notified.
        /// </summary>
        void OnDiscoveredDevice (DiscoveredBluetoothDevice discoveredBluetoothDevice)
        {
            if (IsDiscovering)
            {
                BLEDevice unattachedDevice = UnattachedDeviceMatchingDiscoveredBluetoothDevice(discoveredBluetoothDevice);
                bool isSupportedDevice = false;

                if (unattachedDevice != null)
                {
                    Logger.D("*** Matches ***");

                    if (unattachedDevice.Configuration.ContainsKey("BLE_MINIMUM_RSSI_THRESHOLD"))
                    {
                        // The threshold must be stored as a boxed int, or this cast throws.
                        var minRssiThreshold = (int)unattachedDevice.Configuration["BLE_MINIMUM_RSSI_THRESHOLD"];
                        if (discoveredBluetoothDevice.ScanResult.Rssi >= (int)unattachedDevice.Configuration["BLE_MINIMUM_RSSI_THRESHOLD"])
                        {
                            //OK
                            isSupportedDevice = true;
                        }
                        else
                        {
                            Logger.W($"RSSI value {discoveredBluetoothDevice.ScanResult.Rssi} does not meet required threshold {minRssiThreshold}.");
                        }
                    }
                    else
                    {
                        //OK
                        isSupportedDevice = true;
                    }

                    if (isSupportedDevice)
                    {
                        Logger.I("Attaching DiscoveredBluetoothDevice: '" + discoveredBluetoothDevice.Name
                         + "' to BLEDevice: " + unattachedDevice.Configuration.String());

                        // Once attached, this device is skipped by later unattached lookups, so a
                        // repeat result for it falls through to the unsupported list.
                        unattachedDevice.DiscoveredBluetoothDevice = discoveredBluetoothDevice;
                    }
                }

                // Usupported Devices

                if (!isSupportedDevice)
                {
                    var unsupportedDevice = UnattachedUnsupportedDeviceMatchingDiscoveredBluetoothDevice(discoveredBluetoothDevice);
                    if (unsupportedDevice != null)
                    {
                        Logger.D("Unsupported device " + unsupportedDevice.Name + " matches!");
                        unsupportedDevice.DiscoveredBluetoothDevice = discoveredBluetoothDevice;
                        unsupportedDevice.DiscoveredUnsupportedBluetoothDevice();
                    }
                }
            }
        }

        /// <summary>
        /// Restarts scanning only if discovery is still wanted and no scan is marked running. It
        /// takes the discovery lock before the scanning lock, the same order StartDiscovery follows
        /// through StartScan.
        /// </summary>
        void OnBTPoweredOn ()
        {
            Logger.I ();
            
            lock(LOCK_IsDiscovering) 
            {
                lock(LOCK_IsScanning) 
                {
                    if (IsDiscovering && !IsScanning) {
                        StartScan ();
                    }
                }
            }
        }

        /// <summary>
        /// Stops the scan and clears IsScanning so that OnBTPoweredOn will restart it, then
        /// force-detaches every device that is connecting or connected. IsDiscovering is kept, so
        /// the observers' request survives the power cycle.
        /// </summary>
        void OnBTPoweredOff ()
        {
            lock (LOCK_BLEDevices) {
                Logger.I ();

                StopScan ();
                IsScanning = false;

                foreach (BLEDevice device in BLEDevices) {
                    if (device.ConnectionState == CONNECTION_STATE.CONNECTING
                        || device.ConnectionState == CONNECTION_STATE.CONNECTED) {
                        device.ForceDetach ();
                    }
                }
            }
        }
        #endregion

        public override void OnReceive (Context context, Intent intent)
        {
            Logger.T ();

            if (intent.Action == BluetoothAdapter.ActionStateChanged) {
                // A missing extra reads as BluetoothAdapter.Error, which matches neither branch
                // below.
                var state = (State)intent.GetIntExtra (BluetoothAdapter.ExtraState, BluetoothAdapter.Error);
                Logger.D ($"BluetoothAdapter.ActionStateChanged: {state}");

                // https://developer.android.com/reference/android/bluetooth/BluetoothAdapter.html#ACTION_STATE_CHANGED
                if (state == State.TurningOff) {
                    // TurningOff runs the power-off path, On or Disconnected runs the restart
                    // path, and any other state is ignored.
                    OnBTPoweredOff ();
                } else if (state == State.On || state == State.Disconnected) {
                    OnBTPoweredOn ();
                }
            }
        }

        #region IScanCallbackHandler Implementation
        /// <summary>
        /// The device name falls back to the advertised scan-record name, and results with neither
        /// name are dropped. A result that arrives after discovery was turned off stops the scan
        /// again instead of being processed; holding LOCK_IsDiscovering keeps StopDiscovery from
        /// clearing the flag in the middle of a result.
        /// </summary>
        public void OnScanResult (ScanCallbackType callbackType, ScanResult result)
        {
            lock (LOCK_IsDiscovering) {
                if (IsDiscovering) {
                    var bluetoothDevice = result.Device;
                    var name = bluetoothDevice.Name;
                    string scanRecordName = result.ScanRecord.DeviceName;

                    if (string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(scanRecordName))
                    {
                        name = scanRecordName;
                    }

                    if (!string.IsNullOrEmpty (name)) {
                        var discBLEDevice = new DiscoveredBluetoothDevice(bluetoothDevice, name, false, result);
                        OnDiscoveredDevice (discBLEDevice);
                    }
                } else {
                    Logger.W ("Discovered device while discovery is disabled -- ignoring device and re-stopping scan.");
                    StopScan ();
                }
            }
        }

        /// <summary>
        /// Batch results are only logged and are never matched to devices.
        /// </summary>
        public void OnBatchScanResults (IList<ScanResult> results)
        {
            Logger.D ($"results: {results}");
        }

        /// <summary>
        /// Failures are only logged; IsScanning keeps the value StartScan gave it.
        /// </summary>
        public void OnScanFailed (ScanFailure errorCode)
        {
            Logger.E ($"*** errorCode: {errorCode} ***");
        }
        #endregion
    }
}
