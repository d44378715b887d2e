/*
 * Holds one device seen during discovery: the Android device, a name, whether it was connected
 * when found, and the ScanResult it came from. Each value is fixed by the constructor.
 */
using Android.Bluetooth;
using Android.Bluetooth.LE;

namespace RENNONOR.Platform.Android.DependencyService.Platform
{
    public class DiscoveredBluetoothDevice
    {
        public BluetoothDevice BluetoothDevice { get; private set; }
        public string Name { get; private set; }
        public bool InitiallyConnected { get; private set; }
        public ScanResult ScanResult { get; private set; }

        public DiscoveredBluetoothDevice(BluetoothDevice bluetoothDevice, string name, bool initiallyConnected, ScanResult scanResult)
        {
            BluetoothDevice = bluetoothDevice;
            Name = name;
            InitiallyConnected = initiallyConnected;
            ScanResult = scanResult;
        }
    }
}
