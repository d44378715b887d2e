/*
 * Holds a Bluetooth device found by discovery, together with the name and connection state
 * captured when it was first seen; only LastSeen can change afterwards.
 */
using Android.Bluetooth;
using RENNONOR.Pairing;

namespace RENNONOR.Android.DependencyService.Platform
{
    public class DiscoveredBluetoothDevice
    {
        public BluetoothDevice BluetoothDevice { get; private set; }

        /// <summary>
        /// Never change the Name after the initial discovery.
        /// </summary>
        public string Name { get; private set; }

        public bool InitiallyConnected { get; private set; }

        /// <summary>
        /// Set by callers; its unit and time base depend on the code that assigns it.
        /// </summary>
        public double LastSeen
        {
            get;
            set;
        }

        public DiscoveredBluetoothDevice(BluetoothDevice bluetoothDevice, string name, bool initiallyConnected)
        {
            BluetoothDevice = bluetoothDevice;
            Name = name;
            InitiallyConnected = initiallyConnected;
        }
    }
}
