using System;
using System.Collections.Generic;

using Android.App;
using Android.Bluetooth;
using Android.Content;

using RENNONOR.Platform;
using IIODevice = RENNONOR.Platform.IIODevice;

using Xamarin.Forms;

namespace RENNONOR.Android.DependencyService.Platform
{
    /* This class is a bit of a misimpression.
     * It does not really follow the general idea of device discovery inherent
     * in BLE device management.  BTC devices are already known by the operating
     * system (they are bonded/paired with devices).  Finding the device's name
     * should be enough to claim it as a BTClassic device.
     */
    public class BTCDeviceManager : BroadcastReceiver, IIODeviceManager
    {
        /// <summary>
        /// Null until StartDiscovery runs. SyncDevices and the ACL handlers read it.
        /// </summary>
        public BluetoothAdapter BluetoothAdapter { get; private set; } = null;

        BluetoothManager BluetoothManager { get; set; }
        List<BTCDevice> BTCDevices { get; set; }
        bool IsDiscoveryEnabled { get; set; }

        public BTCDeviceManager()
        {
            Logger.D("BTCDeviceManager()");
            BTCDevices = new List<BTCDevice>();
        }

        public void StartDiscovery()
        {
            Logger.I("Starting BTC discovery...");

            BluetoothManager = (BluetoothManager)Application.Context.GetSystemService(Context.BluetoothService);
            BluetoothAdapter = BluetoothManager.Adapter;

            // Only these three actions are registered, so the ActionConnectionStateChanged branch
            // in OnReceive is not reached through these registrations. Each call to StartDiscovery
            // registers again.
            Application.Context.RegisterReceiver(this, new IntentFilter(BluetoothDevice.ActionAclConnected));
            Application.Context.RegisterReceiver(this, new IntentFilter(BluetoothDevice.ActionAclDisconnected));
            Application.Context.RegisterReceiver(this, new IntentFilter(BluetoothDevice.ActionBondStateChanged));

            IsDiscoveryEnabled = true;
            SyncDevices();
        }
        public void StartDiscovery(bool forceDiscovery)
        {
            StartDiscovery();
        }
        public void StopDiscovery()
        {
            throw new MissingMethodException();
        }

        /// <summary>
        /// Returns null when the context has no "btc_name". Locks on the list itself, unlike the
        /// BLE manager, which uses separate lock objects.
        /// </summary>
        public IIODevice Device(Dictionary<string, object> context)
        /* "Get me the device (BTCDevice) for the given context and connect to it."
         */
        {
            lock (BTCDevices)
            {
                IIODevice device = null;

                if (context.ContainsKey("btc_name"))
                {
                    string name = (string)context["btc_name"];
                    foreach (IIODevice d in BTCDevices)
                    {
                        string deviceName = (string)((Dictionary<string, object>)d.Context)["btc_name"];
                        if (deviceName.Equals(name))
                        {
                            device = d;
                            break;
                        }
                    }

                    if (device == null)
                    {
                        Logger.I("Creating new BTCDevice for context: " + RENNONOR.Platform.Utilities.String(context));
                        device = new BTCDevice(this, context);
                        BTCDevices.Add((BTCDevice)device);
                    }

                    SyncDevices();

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

        public override void OnReceive(Context context, Intent intent)
        // This is our Android BroadcastReceiver action handler.
        {
            string action = intent.Action;

            // ExtraConnectionState is read as a profile state, cast to the Android State enum for
            // comparison.
            if (action == BluetoothAdapter.ActionConnectionStateChanged)
            {
                global::Android.Bluetooth.State state = (global::Android.Bluetooth.State)intent.GetIntExtra(BluetoothAdapter.ExtraConnectionState, int.MinValue);
                if (state == global::Android.Bluetooth.State.Connected)
                {
                    Logger.D("BTC device CONNECTED.");
                }
                else if (state == global::Android.Bluetooth.State.Disconnecting || state == global::Android.Bluetooth.State.Disconnected)
                {
                    Logger.D("BTC device DISCONNECTED.");
                }

                SyncDevices();
            }
            else if (action == BluetoothDevice.ActionAclConnected)
            {
                BluetoothDevice device = (BluetoothDevice)intent.GetParcelableExtra(BluetoothDevice.ExtraDevice);
                Logger.D($"BluetoothDevice.ActionAclConnected: {device}");
                OnDeviceACLConnected(device);
            }
            else if (action == BluetoothDevice.ActionAclDisconnectRequested)
            {
            }
            else if (action == BluetoothDevice.ActionAclDisconnected)
            {
                BluetoothDevice device = (BluetoothDevice)intent.GetParcelableExtra(BluetoothDevice.ExtraDevice);
                Logger.D($"BluetoothDevice.ActionAclDisconnected: {device}");
                OnDeviceACLDisconnected(device);
            }
            else if (action == BluetoothDevice.ActionBondStateChanged)
            {
                // Bonding (an in-progress bond) is ignored. Only the final Bonded and None states
                // do anything.
                Bond bondState = (Bond)intent.GetIntExtra(BluetoothDevice.ExtraBondState, int.MinValue);
                BluetoothDevice device = (BluetoothDevice)intent.GetParcelableExtra(BluetoothDevice.ExtraDevice);

                if (bondState == Bond.Bonded)
                {
                    OnDeviceBonded(device);
                }
                else if (bondState == Bond.None)
                {
                    OnDeviceUnbonded(device);
                }
            }
        }

        /* Attach peripherals to newly (or previously) discovered
         * BluetoothDevices, which could then be operated manually
         * via the corresponding AttachedPeripheral object.
         */
        private void SyncDevices()
        {
            // Runs later on the main thread, so callers return before any attachment happens. The
            // lock is taken inside the posted action.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                if (IsDiscoveryEnabled)
                {
                    lock (BTCDevices)
                    {
                        foreach (BTCDevice device in BTCDevices)   // For every BTC device...
                        {
                            string name = (string)device.Context["btc_name"];
                            BluetoothDevice btDevice = device.BluetoothDevice;

                            if (btDevice is null)   // If a device has not already been attached, try to attach one.
                            {
                                foreach (BluetoothDevice discoveredBTDevice in BluetoothAdapter.BondedDevices)
                                {
                                    // Classic devices match by exact name, unlike the substring
                                    // test used for LE. A bonded device with a null name is
                                    // skipped.
                                    if (discoveredBTDevice.Name != null && discoveredBTDevice.Name.Equals(name))
                                    {
                                        Logger.I("Attaching BluetoothDevice (Classic) named: '" + discoveredBTDevice.Name + "' to BTCDevice with context name: '" + name + "'");
                                        device.BluetoothDevice = discoveredBTDevice;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                else Logger.W("SyncDevices() when discovery disabled.");
            });
        }

        private void OnDeviceACLConnected(BluetoothDevice device)
        {
            Logger.D("OnDeviceACLConnected(): " + device.Name + "/" + device.Address);

            // Relies on BluetoothDevice equality to find the device in the bonded set. A device
            // that is not yet bonded is ignored until OnDeviceBonded resyncs.
            if (BluetoothAdapter.BondedDevices.Contains(device))
            {
                Logger.D("ACL connected device is bonded.");
                // Iterates without the list lock, so a concurrent Device call that adds an entry
                // could break the enumeration.
                foreach (BTCDevice attachedDevice in BTCDevices)
                {
                    if (attachedDevice.BluetoothDevice != null && attachedDevice.BluetoothDevice.Address == device.Address)
                    {
                        attachedDevice.OnACLConnected();
                    }
                }
            }
            else
            {
                Logger.D("ACL connected device is not bonded -- probably waiting for bond to complete.");
            }
        }
        private void OnDeviceACLDisconnected(BluetoothDevice device)
        {
            Logger.D("OnDeviceACLDisconnected(): " + device.Name + "/" + device.Address);
            
            foreach (BTCDevice attachedDevice in BTCDevices)
            {
                if (attachedDevice.BluetoothDevice != null && attachedDevice.BluetoothDevice.Address == device.Address)
                {
                    attachedDevice.OnACLDisconnected();
                }
            }
        }
        private void OnDeviceBonded(BluetoothDevice device)
        {
            Logger.I("OnDeviceBonded(): " + device.Name + "/" + device.Address);
            // Set up the device manager to pay attention to the new device,
            // which may be discovered merely by name.
            SyncDevices();
        }
        private void OnDeviceUnbonded(BluetoothDevice device)
        {
            Logger.I("OnDeviceUnbonded(): " + device.Name + "/" + device.Address);

            lock (BTCDevices)
            {
                foreach (BTCDevice attachedDevice in BTCDevices)
                {
                    if (attachedDevice.BluetoothDevice != null && attachedDevice.BluetoothDevice.Address == device.Address)
                    {
                        // Remove the device from the attached device, but allow
                        // the device to remain in the discovered device list in
                        // case the device re-pairs/re-bonds in the future without
                        // having to go through device discovery again first.
                        attachedDevice.BluetoothDevice = null;
                        break;
                    }
                }
            }
        }
    }
}
