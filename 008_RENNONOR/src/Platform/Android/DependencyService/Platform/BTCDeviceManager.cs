/*
 * Keeps a list of BTCDevice objects and ties each one to a paired Bluetooth Classic device by
 * name, reacting to system Bluetooth broadcasts. StartDiscovery gets the adapter, registers this
 * receiver for ACL connect, ACL disconnect and bond-state intents, and runs SyncDevices.
 * SyncDevices attaches, on the main thread, bonded devices whose name equals a BTCDevice's
 * BTC_NAME, and attaching starts that device's connection. OnReceive then routes ACL events to the
 * BTCDevice with the same address and re-syncs or detaches on bond changes. StartDiscovery must
 * run first, because the adapter the handlers use is only set there.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Bluetooth;
using Android.Content;

using RENNONOR.Core;
using RENNONOR.Core.Platform;


namespace RENNONOR.Platform.Android.DependencyService.Platform
{
    public class BTCDeviceManager : BroadcastReceiver
    {
        /// <summary>
        /// Set only by StartDiscovery and null until then.
        /// </summary>
        public BluetoothAdapter BluetoothAdapter { get; private set; }
        private BluetoothManager BluetoothManager { get; set; }
        /// <summary>
        /// Shared between the broadcast handlers and the main-thread sync; SyncDevices and
        /// OnDeviceUnbonded lock it while iterating.
        /// </summary>
        private List<BTCDevice> BTCDevices { get; set; }
        /// <summary>
        /// Read when the posted sync actually runs on the main thread, not when it is posted.
        /// </summary>
        private bool IsDiscoveryEnabled { get; set; } = false;

        public BTCDeviceManager()
        {
            Logger.D();
            BTCDevices = new List<BTCDevice>();
        }

        public void RegisterConfigurations(List<Dictionary<string, object>> configurations)
        {
            throw new MissingMethodException("Not yet implemented for BTC.");
        }

        public IIODevice Device(Dictionary<string, object> matchingCriteria)
        {
            throw new MissingMethodException("Not yet implemented for BTC.");
        }

        public void StartDiscoveryForOtherEndpoint(object observer, bool ignoreBackgroundState = false)
        {

        }

        public void StartDiscovery(object observer, bool ignoreBackgroundState = false)
        {
            Logger.I("Starting BTC discovery...");
            BluetoothManager = (BluetoothManager)Application.Context.GetSystemService(Context.BluetoothService);
            BluetoothAdapter = BluetoothManager.Adapter;

            // Three separate filters are registered on the same receiver, and each matching
            // broadcast arrives in OnReceive.
            Application.Context.RegisterReceiver(this, new IntentFilter(BluetoothDevice.ActionAclConnected));
            Application.Context.RegisterReceiver(this, new IntentFilter(BluetoothDevice.ActionAclDisconnected));
            Application.Context.RegisterReceiver(this, new IntentFilter(BluetoothDevice.ActionBondStateChanged));

            IsDiscoveryEnabled = true;
            SyncDevices();
        }

        public void StopDiscovery(object observer)
        {
            throw new MissingMethodException();
        }

        public bool IsDiscovering { get { return false; } }

        public override void OnReceive(Context context, Intent intent)
        {
            string action = intent.Action;

            // Whatever state is reported, this branch ends by re-syncing devices; the state checks
            // only decide what gets logged.
            if (action == BluetoothAdapter.ActionConnectionStateChanged)
            {
                // A missing extra yields int.MinValue, which matches none of the checked states,
                // so only the re-sync below runs.
                State connectionState = (State)intent.GetIntExtra(BluetoothAdapter.ExtraConnectionState, int.MinValue);
                if (connectionState == State.Connected)
                {
                    Logger.D("BTC device CONNECTED.");
                }
                else if ((connectionState == State.Disconnecting) || (connectionState == State.Disconnected))
                {
                    Logger.D("BTC device DISCONNECTED.");
                }
                // Update devices.
                SyncDevices();
            }
            else if (action == BluetoothDevice.ActionAclConnected)
            {
                var device = (BluetoothDevice)intent.GetParcelableExtra(BluetoothDevice.ExtraDevice);
                Logger.D(string.Format("BluetoothDevice.ActionAclConnected: {0}", device));
                OnDeviceACLConnected(device);
            }
            else if (action == BluetoothDevice.ActionAclDisconnectRequested)
            {
            }
            else if (action == BluetoothDevice.ActionAclDisconnected)
            {
                var device = (BluetoothDevice)intent.GetParcelableExtra(BluetoothDevice.ExtraDevice);
                Logger.D(string.Format("BluetoothDevice.ActionAclDisconnected: {0}", device));
                OnDeviceACLDisconnected(device);
            }
            
            else if (action == BluetoothDevice.ActionBondStateChanged)
            {
                // Only Bonded and None are acted on. Intermediate states such as Bonding fall
                // through, and a missing extra (int.MinValue) matches neither.
                var bondState = (Bond)intent.GetIntExtra(BluetoothDevice.ExtraBondState, int.MinValue);
                var device = (BluetoothDevice)intent.GetParcelableExtra(BluetoothDevice.ExtraDevice);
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

        /// <summary>
        /// Posts the work to the main thread, so callers return before any matching happens. Each
        /// listed BTCDevice needs a BTC_NAME configuration entry. Devices that already have an
        /// attached device are left alone, so repeated syncs only fill gaps.
        /// </summary>
        private void SyncDevices()
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                if (IsDiscoveryEnabled)
                {
                    lock (BTCDevices)
                    {
                        foreach (BTCDevice btcDevice in BTCDevices)
                        {
                            string name = (string)btcDevice.Configuration["BTC_NAME"];

                            // If this BTCDevice isn't associated to a real BluetoothDevice,
                            if (btcDevice.BluetoothDevice == null)
                            {
                                // Try to find a match in the bonded (Classic) devices.
                                foreach (BluetoothDevice device in BluetoothAdapter.BondedDevices)
                                {
                                    // The match must be exact and case-sensitive; the first paired
                                    // device with that name wins. A device with a null name is skipped.
                                    if (device.Name != null && device.Name.Equals(name))
                                    {
                                        Logger.I("Attaching BluetoothDevice (Classic) named: '" + device.Name + "' to BTCDevice with context name: '" + name + "'");
                                        // The setter calls Connect at once, so socket creation
                                        // happens here on the main thread while the connection
                                        // attempts run on a pool thread.
                                        btcDevice.BluetoothDevice = device;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    Logger.W("SyncDevices() when discovery disabled.");
                }  
            });
        }

        /// <summary>
        /// Devices that are not yet bonded are ignored; once bonding completes, OnDeviceBonded
        /// re-syncs and the attach itself starts a connection. Every BTCDevice whose address
        /// matches is notified, not just the first.
        /// </summary>
        private void OnDeviceACLConnected(BluetoothDevice device)
        {
            Logger.D("OnDeviceACLConnected(): " + device.Name + "/" + device.Address);

            if (BluetoothAdapter.BondedDevices.Contains(device))
            {
                Logger.D("ACL connected device is bonded.");
                foreach (BTCDevice btcDevice in BTCDevices)
                {
                    if (btcDevice.BluetoothDevice != null)
                    {
                        if (btcDevice.BluetoothDevice.Address == device.Address)
                        {
                            btcDevice.OnACLConnected();
                        }
                    }
                }
            }
            else
            {
                Logger.D("ACL connected device is not bonded -- probably waiting for bond to complete.");
            }
        }

        /// <summary>
        /// Forwards the event to each BTCDevice with a matching address, and each one performs a
        /// hard disconnect. No bond check is made here.
        /// </summary>
        private void OnDeviceACLDisconnected(BluetoothDevice device)
        {
            Logger.D("OnDeviceACLDisconnected(): " + device.Name + "/" + device.Address);
            
            foreach (BTCDevice btcDevice in BTCDevices)
            {
                if (btcDevice.BluetoothDevice != null)
                {
                    if (btcDevice.BluetoothDevice.Address == device.Address)
                    {
                        btcDevice.OnACLDisconnected();
                    }
                }
            }
        }

        /// <summary>
        /// The re-sync attaches the newly bonded device to any unattached BTCDevice whose BTC_NAME
        /// equals the device's name.
        /// </summary>
        private void OnDeviceBonded(BluetoothDevice device)
        {
            Logger.I("OnDeviceBonded(): " + device.Name + "/" + device.Address);      
            SyncDevices();
        }

        /// <summary>
        /// Only the first BTCDevice with a matching address is detached. Clearing its device sets
        /// its state to DISCONNECTED and makes it eligible to be attached by name again in a later
        /// sync.
        /// </summary>
        private void OnDeviceUnbonded(BluetoothDevice device)
        {
            Logger.I("OnDeviceUnbonded(): " + device.Name + "/" + device.Address);

            // re-sync is unlikely to discover since the device was just unbonded.
            lock (BTCDevices)
            {
                foreach (BTCDevice btcDevice in BTCDevices)
                {
                    if (btcDevice.BluetoothDevice != null)
                    {
                        if (btcDevice.BluetoothDevice.Address == device.Address)
                        {
                            btcDevice.BluetoothDevice = null;
                            break;
                        }
                    }
                }
            }
        }
    }
}
