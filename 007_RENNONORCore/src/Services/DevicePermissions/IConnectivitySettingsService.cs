using System;
using System.Threading.Tasks;

namespace RENNONOR.Core.Services.DevicePermissions
{
    /// <summary>
    /// Shared by permission and connectivity callbacks. UNKNOWN covers states that cannot be
    /// determined.
    /// </summary>
    public enum APP_AUTHORIZATION { ACCEPT, BLUETOOTH_ON, BLUETOOTH_OFF, LOCATION_ON, LOCATION_OFF, UNAUTHORIZED, UNKNOWN }

    public enum BLUETOOTH_STATUS { BLUETOOTH_ON, BLUETOOTH_OFF, UNKNOWN }

    /// <summary>
    /// Interface the service that check activation status AH and for Device.
    /// </summary>
    public interface IConnectivitySettingsService
    {
        /// <summary>
        /// Event Called when happen a changes with the states app permissions.
        /// </summary>
        Action<APP_AUTHORIZATION> StateChange { get; set; }
        
        /// <summary>
        /// Bluetooth status of the device.
        /// </summary>
        BLUETOOTH_STATUS BluetoothStatus { get; set; }
        
        /// <summary>
        /// Is bluetooth on.
        /// </summary>
        /// <returns>True or False.</returns>
        bool? IsBluetoothOn();

        /// <summary>
        /// Is location on.
        /// </summary>
        /// <returns>True or False.</returns>
        bool IsLocationOn();

        /// <summary>
        /// Launch the dialogue to activate the location.
        /// </summary>
        /// <returns>Task</returns>
        Task<bool> TurnOnLocation();

        /// <summary>
        /// Show the dialogue to turn on the bluetooth.
        /// </summary>
        /// <returns>Task</returns>
        Task TurnOnBluetooth();

        /// <summary>
        /// Restart the bluetooth.
        /// </summary>
        void RestartBluetooth();

        /// <summary>
        /// Open the setting for AH app.
        /// </summary>
        void OpenAHSettings();

        /// <summary>
        /// Open the settings of the device.
        /// </summary>
        void OpenDeviceSettings();
       
    }
}
