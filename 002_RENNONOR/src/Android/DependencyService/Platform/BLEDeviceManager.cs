/*
 * Runs Bluetooth Low Energy discovery on Android and matches what it finds to BLEDevice objects. A
 * low-latency LE scan delivers results to OnScanResult, which adds advertising devices to a
 * discovered list. SyncDevices then attaches each discovered entry to the first BLEDevice whose
 * context "ble_basename" appears in the entry's name. Device creates or reuses one BLEDevice per
 * basename, and it also brings in GATT devices that the system already has connected. Two lock
 * objects guard the two lists, and every method that takes both takes the discovered-devices lock
 * first. Adapter state broadcasts restart the scan or tear it down.
 */
using System;
using System.Collections.Generic;
using System.Timers;

using RENNONOR.Utilities;

using Android.App;
using Android.Bluetooth;
using Android.Bluetooth.LE;
using Android.Content;

using RENNONOR.Platform;

namespace RENNONOR.Android.DependencyService.Platform
{
    /* This class will faciitate all interaction with BLE devices including
     * discovery, connection management, attaching to and caching BluetoothDevice
     * instances, and returning IIODevice instances based on a given context.
     * 
     * BLEDevices will be created here, but most BLEDevice functionality (communication)
     * will be handled directly by BLEDevice class.
     */
    public class BLEDeviceManager : BroadcastReceiver, IIODeviceManager, IScanCallbackHandler
    {
        /// <summary>
        /// Set only in _StartDiscovery, so it stays null until discovery first runs;
        /// BLEDevicelHasClassicCounterpart reads its bonded devices.
        /// </summary>
        public BluetoothAdapter BluetoothAdapter { get; private set; } = null;

        /// <summary>
        /// Assigned in _StartDiscovery. Device only reads it while IsDiscoveryEnabled is true,
        /// which StartDiscovery sets just before it calls _StartDiscovery.
        /// </summary>
        BluetoothManager BluetoothManager { get; set; } = null;
        /// <summary>
        /// Null while the adapter is off. _StartDiscovery then returns before scanning, and
        /// _StopDiscovery skips StopScan.
        /// </summary>
        BluetoothLeScanner Scanner { get; set; } = null;
        /// <summary>
        /// Set just before StartScan and cleared at the end of _StopDiscovery. Unless discovery is
        /// forced, it stops a second scan from being started.
        /// </summary>
        bool IsScanning { get; set; }

        /// <summary>
        /// Advertising devices seen since the current scan began, one entry per combined name plus
        /// address. Guarded by LOCK_DiscoveredDevices and cleared when a scan starts or stops, or
        /// when the adapter turns off.
        /// </summary>
        List<DiscoveredBluetoothDevice> DiscoveredDevices { get; set; }
        /// <summary>
        /// Every BLEDevice returned by Device, one per "ble_basename"; this class never removes
        /// entries. Guarded by LOCK_BLEDevices.
        /// </summary>
        List<BLEDevice> BLEDevices { get; set; }

        /// <summary>
        /// Records the caller's request, separate from IsScanning. It stays true while the radio is
        /// off, so OnBTPoweredOn can resume scanning. OnScanResult stops the scan when it is false.
        /// </summary>
        bool IsDiscoveryEnabled { get; set; }
        /// <summary>
        /// Made once and passed to both StartScan and StopScan, so the stop call refers to the same
        /// scan.
        /// </summary>
        BLEScanCallback ScanCallback { get; set; }

        readonly object LOCK_DiscoveredDevices = new object();
        readonly object LOCK_BLEDevices = new object();

        public BLEDeviceManager()
        {
            Logger.D("BLEDeviceManager()");

            DiscoveredDevices = new List<DiscoveredBluetoothDevice>();
            BLEDevices = new List<BLEDevice>();

            IsScanning = false;

            ScanCallback = new BLEScanCallback(this);
        }

        /// <summary>
        /// While the app is in the background this returns at once and leaves IsDiscoveryEnabled
        /// unchanged.
        /// </summary>
        public void StartDiscovery()
        {
            if (!GlobalState.Instance.IsAppInForeground)
            {
                return;
            }
            Logger.I("Starting BLE discovery...");
            IsDiscoveryEnabled = true;
            _StartDiscovery();
        }
        /// <summary>
        /// With forceDiscovery true, _StartDiscovery rebuilds the manager objects and starts a scan
        /// even if one is already running.
        /// </summary>
        public void StartDiscovery(bool forceDiscovery)
        {
            if (!GlobalState.Instance.IsAppInForeground)
            {
                return;
            }
            Logger.I("Starting BLE discovery...");
            IsDiscoveryEnabled = true;
            _StartDiscovery(forceDiscovery);
        }
        /// <summary>
        /// Unlike the start methods, this has no foreground check.
        /// </summary>
        public void StopDiscovery()
        {
            Logger.I("Stopping BLE discovery...");
            IsDiscoveryEnabled = false;
            _StopDiscovery();
        }
        /// <summary>
        /// Returns null when the context lacks "ble_basename". Two calls with the same basename
        /// return the same instance, even if the rest of the context differs.
        /// </summary>
        public IIODevice Device(Dictionary<string, object> context)
        /* "Get me the device (BLEDevice) for the given context and connect to it."
         */
        {
            // LOCK_DiscoveredDevices is taken first here, then LOCK_BLEDevices, which matches the
            // lock order. The locks are reentrant, so taking them again inside OnDiscoveredDevice
            // or SyncDevices is fine.
            lock (LOCK_DiscoveredDevices)
            lock (LOCK_BLEDevices)
            {
                IIODevice device = null;

                if (context.ContainsKey("ble_basename"))
                {
                    string basename = (string)context["ble_basename"];
                    foreach (IIODevice d in BLEDevices)
                    {
                        // Every stored device has this key, because only contexts that contain it
                        // are ever added.
                        string deviceBasename = (string)((Dictionary<string, object>)d.Context)["ble_basename"];
                        if (deviceBasename.Equals(basename))
                        {
                            device = d;
                            break;
                        }
                    }

                    if (device == null)
                    {
                        Logger.D($"Creating new BLEDevice for context: {context}");
                        device = new BLEDevice(this, context);
                        BLEDevices.Add((BLEDevice)device);
                        if (IsDiscoveryEnabled)
                        {
                            // Find any connected devices and try to associate a
                            // BluetoothDevice with the newly created BLEDevice instance.
                            IList<BluetoothDevice> connectedDevices = BluetoothManager.GetConnectedDevices(ProfileType.Gatt);
                            foreach (var gattDevice in connectedDevices)
                            {
                                string name = gattDevice.Name;
                                Logger.D("Already connected GATT device: " + name);

                                // Matching works on names, so a connected device with no name is
                                // skipped.
                                if (!string.IsNullOrEmpty(name))
                                {
                                    // If the combined name is already in the discovered list,
                                    // OnDiscoveredDevice does nothing, and the existing entry
                                    // keeps its original alreadyConnected flag.
                                    OnDiscoveredDevice(gattDevice, name, alreadyConnected: true);
                                }
                            }
                        }
                    }

                    // Ensure that the newly created BLEDevice instance (or
                    // any other BLEDevice) is synced to any discovered devices.
                    if (IsDiscoveryEnabled) SyncDevices();

                    // The device may still have no BluetoothDevice attached; later scan results
                    // attach one through OnDiscoveredDevice and SyncDevices.
                    return device;
                }
                else
                {
                    return null;
                }
            }
        }
        public bool IsE800Present()
        {
            // This method is implemented natively in the platform specific
            // IODeviceManager class.  It should not be called from here.
            throw new MissingMethodException("Implemented in RENNONOR.Android.DependencyService.IODeviceManager.");
        }

        /// <summary>
        /// Matches by address, not name, and removes only the first match. Entries with a null
        /// BluetoothDevice are skipped, and exceptions are logged and not rethrown. Any BLEDevice
        /// holding the removed entry keeps it.
        /// </summary>
        internal void RemoveDiscoveredDevice(DiscoveredBluetoothDevice discoveredDevice)
        {
            lock (LOCK_DiscoveredDevices)
            {
                try
                {
                    DiscoveredBluetoothDevice found = null;

                    if (discoveredDevice.BluetoothDevice == null)
                    {
                        Logger.W("RemoveDiscoveredDevice(): discoveredDevice.BluetoothDevice is null");
                        return;
                    }

                    foreach (var discoveredDevice2 in DiscoveredDevices)
                    {
                        if (discoveredDevice2 == null)
                        {
                            Logger.W("RemoveDiscoveredDevice(): device is null");
                            continue;
                        }

                        if (discoveredDevice2.BluetoothDevice == null)
                        {
                            Logger.W("RemoveDiscoveredDevice(): device.BluetoothDevice is null");
                            continue;
                        }

                        if (discoveredDevice2.BluetoothDevice.Address == discoveredDevice.BluetoothDevice.Address)
                        {
                            found = discoveredDevice2;
                            break;
                        }
                    }

                    if (found != null)
                    {
                        Logger.D("Removing '" + found.Name + "' [" + found.BluetoothDevice.Address + "] from discovered devices list.");
                        DiscoveredDevices.Remove(found);
                    }
                }
                catch (Exception e)
                {
                    Logger.E("RemoveDiscoveredDevice: " + e.Message);
                }
            }
        }

        /* Periodically try to fit BluetoothDevice's which are discovered
         * during BLE scan to any BLEDevices for which we do not already
         * have a BluetoothDevice attached.
         */
        private void SyncDevices()
        {
            if (IsDiscoveryEnabled)
            {
                lock (LOCK_DiscoveredDevices)
                {
                    lock (LOCK_BLEDevices)
                    {
                        foreach (BLEDevice device in BLEDevices)   // For every BLE device...
                        {
                            DiscoveredBluetoothDevice discoveredDevice = device.DiscoveredBluetoothDevice;
                            if (discoveredDevice is null)   // If a device has not already been attached, try to attach one.
                            {
                                // The first matching entry in discovery order is attached, and the
                                // inner loop stops there.
                                foreach (DiscoveredBluetoothDevice discoveredBTDevice in DiscoveredDevices)
                                {
                                    if (DiscoveredDeviceMatchesDeviceContext(discoveredBTDevice, device))
                                    {
                                        bool ignoreClassicCounterpart = false;
                                        if (device.Context.ContainsKey("ble_ignore_classic_counterpart"))
                                        {
                                            ignoreClassicCounterpart = (bool)device.Context["ble_ignore_classic_counterpart"];
                                        }

                                        // An entry is attached either when the context sets
                                        // "ble_ignore_classic_counterpart" to true, or when some
                                        // bonded device's name is contained in the entry's name.
                                        // The same entry can be attached to more than one
                                        // BLEDevice, because nothing checks whether another device
                                        // already holds it.
                                        if (ignoreClassicCounterpart|| BLEDevicelHasClassicCounterpart(discoveredBTDevice))
                                        {
                                            string basename = (string)device.Context["ble_basename"];
                                            Logger.I("Attaching BluetoothDevice (LE): '" + discoveredBTDevice.Name + "' to BLEDevice with context basename: '" + basename + "'");
                                            device.DiscoveredBluetoothDevice = discoveredBTDevice;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else Logger.W("SyncDevices() when discovery disabled.");
        }

        /// <summary>
        /// This is a substring test. With basenames "AB" and "ABC", an entry named "ABC" followed
        /// by its address matches both.
        /// </summary>
        private bool DiscoveredDeviceMatchesDeviceContext(DiscoveredBluetoothDevice discoveredDevice, BLEDevice device)
        {
            string discoveredDeviceName = discoveredDevice.Name;
            string contextBasename = (string)device.Context["ble_basename"];

            return discoveredDeviceName.Contains(contextBasename);
        }
        
        /* If the device is actually a BLE device which has a Bluetooth Classic
         * counterpart, then it will be bonded/paired with the peer Android device
         * in the Bluetooth Settings user interface.  Therefore, see if one of those
         * devices matches the advertising BLE device name.
         */
        private bool BLEDevicelHasClassicCounterpart(DiscoveredBluetoothDevice device)
        {
            // This name already has the address appended by OnDiscoveredDevice, so a bonded name
            // matches as a prefix or as any other substring.
            string discoveredBLEName = device.Name;
            ICollection<BluetoothDevice> bondedDevices = BluetoothAdapter.BondedDevices;

            foreach (BluetoothDevice potentialCounterpart in bondedDevices)
            {
                string bondedClassicName = potentialCounterpart.Name;

                // A bonded device with a null name is skipped. An empty name matches every LE
                // name.
                if (bondedClassicName != null && discoveredBLEName.Contains(bondedClassicName))
                {
                    Logger.T("Classic name '" + bondedClassicName + "' matches LE name: '" + discoveredBLEName + "'");
                    return true;
                }
            }
            Logger.W("No matching classic name for LE name: '{0}'", discoveredBLEName);
            return false;
        }
        /* API */
        private void _StartDiscovery(bool ignoreEnabled = false)
        {
            Logger.T($"_StartDiscovery(), ignoreEnabled: {ignoreEnabled}");
            if (ignoreEnabled)
            {
                Logger.W("Forcing discovery to start...");
            }
            if (ignoreEnabled || IsDiscoveryEnabled)
            {
                if (ignoreEnabled || (IsScanning == false))
                {
                    lock (LOCK_DiscoveredDevices)
                    {
                        BluetoothManager = (BluetoothManager)Application.Context.GetSystemService(Context.BluetoothService);
                        BluetoothAdapter = BluetoothManager.Adapter;
                        Scanner = BluetoothManager.Adapter.BluetoothLeScanner;
                        // Registered before the null-scanner return, so a later adapter "On"
                        // broadcast reaches OnReceive and retries. This line runs on every pass
                        // that gets this far.
                        Application.Context.RegisterReceiver(this, new IntentFilter(BluetoothAdapter.ActionStateChanged));
                        if (Scanner == null)
                        {
                            Logger.W("BluetoothLeScanner is null; waiting for Bluetooth to turn on.");
                            return;
                        }

                        Logger.I("Starting LE scan...");
                        // BLEDevices keep their attached entries while the list fills again from
                        // new scan results.
                        DiscoveredDevices.Clear();

                        ScanSettings.Builder settingsBuilder = new ScanSettings.Builder();
                        settingsBuilder.SetScanMode(global::Android.Bluetooth.LE.ScanMode.LowLatency);
                        ScanSettings scanSettings = settingsBuilder.Build();

                        // A filter with no criteria does not narrow the results, so every
                        // advertiser is reported and name matching happens in this class.
                        ScanFilter.Builder filterBuilder = new ScanFilter.Builder();
                        ScanFilter scanFilter = filterBuilder.Build();
                        List<global::Android.Bluetooth.LE.ScanFilter> filters = new List<global::Android.Bluetooth.LE.ScanFilter>();
                        filters.Add(scanFilter);

                        // Set before StartScan so that a result arriving during the call sees a
                        // consistent state.
                        IsScanning = true;

                        Scanner.StartScan(filters, scanSettings, ScanCallback);
                    }
                }
                else Logger.W("Discovery already started.");
            }
            else Logger.W("Discovery not yet enabled.");
        }
        /// <summary>
        /// Entries are detached from devices that are not connecting or connected, so the next scan
        /// can attach fresh ones. IsScanning is cleared even when Scanner is null or an exception
        /// was logged.
        /// </summary>
        private void _StopDiscovery()
        {
            Logger.T("_StopDiscovery()");

            if (Scanner != null)
            {
                try
                {
                    lock (LOCK_DiscoveredDevices)
                    {
                        lock (LOCK_BLEDevices)
                        {
                            Logger.I("Stopping LE scan...");
                            Scanner.StopScan(ScanCallback);

                            Logger.I("Removing unused discovered devices...");
                            foreach (BLEDevice device in BLEDevices)
                            {
                                if (device.DiscoveredBluetoothDevice != null)
                                {
                                    if ((device.ConnectionState != CONNECTION_STATE.CONNECTING) && (device.ConnectionState != CONNECTION_STATE.CONNECTED))
                                    {
                                        Logger.D("Removing discovered device for BLEDevice with context: {0}", RENNONOR.Platform.Utilities.String(device.Context));
                                        device.DiscoveredBluetoothDevice = null;
                                    }
                                }
                            }

                            DiscoveredDevices.Clear();
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.E($"Exception in _StopDiscovery(): {e}");
                }
            }
            else Logger.E("Attempting to stop discovery when BluetoothLEScanner is null.");

            IsScanning = false;
        }

        /// <summary>
        /// Combining the name with the address makes two devices that both advertise the same name
        /// into separate entries. A repeat result for an existing entry is ignored, and its
        /// LastSeen is not updated.
        /// </summary>
        private void OnDiscoveredDevice(BluetoothDevice btDevice, string name, bool alreadyConnected = false)
        {
            name += $"{btDevice}";    // Append address for LE devices.
            lock (LOCK_DiscoveredDevices)
            {
                DiscoveredBluetoothDevice discoveredBluetoothDevice = DiscoveredDevices.Find(x => x.Name == name);
                if (discoveredBluetoothDevice is null)
                {
                    Logger.I("Discovered a new device with name: " + name);
                    DiscoveredBluetoothDevice btd = new DiscoveredBluetoothDevice(btDevice, name, alreadyConnected);
                    btd.LastSeen = RENNONOR.Utilities.Utilities.CurrentTime(DateTime.Now);
                    DiscoveredDevices.Add(btd);

                    // Called while LOCK_DiscoveredDevices is held; SyncDevices takes it again
                    // reentrantly and then takes LOCK_BLEDevices.
                    SyncDevices();
                }
            }
        }

        /// <summary>
        /// Restarts scanning only if the caller still wants discovery and no scan is recorded as
        /// running.
        /// </summary>
        private void OnBTPoweredOn()
        {
            Logger.I("OnBTPoweredOn()");
            if (IsDiscoveryEnabled && !IsScanning)
            {
                _StartDiscovery();
            }
        }

        /// <summary>
        /// Clears the list here as well, because _StopDiscovery skips its own clear when Scanner is
        /// null. Devices that are connected or connecting are force-detached.
        /// </summary>
        private void OnBTPoweredOff()
        {
            lock (LOCK_DiscoveredDevices)
            {
                lock (LOCK_BLEDevices)
                {
                    Logger.I("OnBTPoweredOff()");
                    _StopDiscovery();
                    DiscoveredDevices.Clear();
                    foreach (BLEDevice device in BLEDevices)
                    {
                        if (device.ConnectionState == CONNECTION_STATE.CONNECTED || device.ConnectionState == CONNECTION_STATE.CONNECTING)
                        {
                            device.ForceDetach();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles only adapter state changes. TurningOff triggers teardown, and On or Disconnected
        /// triggers a restart. A missing extra gives int.MinValue, which matches neither branch.
        /// </summary>
        public override void OnReceive(Context context, Intent intent)
        // This is our Android BroadcastReceiver action handler.
        {
            Logger.T("");

            string action = intent.Action;

            if (action == BluetoothAdapter.ActionStateChanged)
            {
                global::Android.Bluetooth.State state = (global::Android.Bluetooth.State)intent.GetIntExtra(BluetoothAdapter.ExtraState, int.MinValue);

                Logger.D($"BluetoothAdapter.ActionStateChanged: {state}");
                if (state == global::Android.Bluetooth.State.TurningOff)
                {
                    OnBTPoweredOff();
                }
                else if (state == global::Android.Bluetooth.State.On || state == global::Android.Bluetooth.State.Disconnected)
                {
                    OnBTPoweredOn();
                }
            }
        }

        /// <summary>
        /// If the device reports no name, the scan record's advertised name is used instead.
        /// Results with no name from either source are dropped.
        /// </summary>
        public void OnScanResult(ScanCallbackType callbackType, ScanResult result)
        {
            if (IsDiscoveryEnabled)
            {
                var device = result.Device;
                string name = device.Name;
                var scanRecord = result.ScanRecord;
                var deviceName = scanRecord.DeviceName;
                if (string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(deviceName))
                {
                    name = deviceName;
                }
                if (!string.IsNullOrEmpty(name))
                {
                    OnDiscoveredDevice(device, name);
                }
            }
            else
            {
                Logger.W("Discovered an advertising BLE device while discovery was disabled.  Re-disabling discovery...");
                // The scan is stopped when it reports results after discovery was disabled.
                this.StopDiscovery();
            }
        }

        /// <summary>
        /// Batch results are only logged. The scan mode chosen in _StartDiscovery does not request
        /// batching.
        /// </summary>
        public void OnBatchScanResults(IList<ScanResult> results)
        {
            Logger.D("*** OnBatchScanResults() ***");
        }

        /// <summary>
        /// Only logged. IsScanning keeps its value, so OnBTPoweredOn will not start a new scan.
        /// </summary>
        public void OnScanFailed(ScanFailure errorCode)
        {
            Logger.E($"*** OnScanFailed: {errorCode} ***");
        }
    }
}
