// Stand-in for 004's ConnectivitySettingsManager (over 008's ConnectivitySettingsBase): the phone's
// Bluetooth (on unless the host turns it off) and location. As on Android 12 and later, location is not
// needed for Bluetooth and reads as on. Reading the Bluetooth state reports it to StateChange, as 008
// does; turning Bluetooth on is the user accepting the system's prompt. The settings screens the app
// opens are logged.
using System;
using System.Threading.Tasks;
using RENNONOR.Core.Services.DevicePermissions;

namespace RENNONOR.Host.Platform
{
    public sealed class ConnectivitySettings : IConnectivitySettingsService
    {
        public Action<APP_AUTHORIZATION> StateChange { get; set; }

        public BLUETOOTH_STATUS BluetoothStatus { get; set; }

        // The phone's Bluetooth radio.
        public bool BluetoothEnabled { get; set; } = true;

        public bool? IsBluetoothOn()
        {
            var on = BluetoothEnabled;
            StateChange?.Invoke(on ? APP_AUTHORIZATION.BLUETOOTH_ON : APP_AUTHORIZATION.BLUETOOTH_OFF);
            BluetoothStatus = on ? BLUETOOTH_STATUS.BLUETOOTH_ON : BLUETOOTH_STATUS.BLUETOOTH_OFF;
            return on;
        }

        public bool IsLocationOn() => true;

        public Task<bool> TurnOnLocation() => Task.FromResult(true);

        public Task TurnOnBluetooth()
        {
            FormsHost.Log.WriteLine("[platform] Bluetooth turned on");
            BluetoothEnabled = true;
            return Task.CompletedTask;
        }

        // Off, then on again once the radio reports off (008's receiver).
        public void RestartBluetooth()
        {
            FormsHost.Log.WriteLine("[platform] Bluetooth restarted");
            BluetoothEnabled = true;
        }

        public void OpenAHSettings() => FormsHost.Log.WriteLine("[platform] open settings: the app's details");

        public void OpenDeviceSettings() => FormsHost.Log.WriteLine("[platform] open settings: Bluetooth");
    }
}
