using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.S700v2.Endpoints
{
    /// <summary>
    /// A Quick7 MXP (700 Gen 2 MAX for Xbox) headset's DIAG endpoint, black or blue. The headset
    /// comes on two hardware platforms with their own USB PIDs, PIC32 and Skyworks; the endpoint
    /// takes either, and GetRunningFWVersionTask sets the product's PID from the firmware it runs.
    /// </summary>
    public abstract class Quik7MXPRXApplicationEndpoint : DIAGEndpoint
    {
        readonly string _pic32Name;
        readonly string _skyworksName;
        readonly string _genericName;
        readonly USB_PID _pic32Pid;
        readonly USB_PID _skyworksPid;

        /// <param name="colour">"Black" or "Blue", as the configuration names say it.</param>
        protected Quik7MXPRXApplicationEndpoint(string colour, USB_PID pic32Pid, USB_PID skyworksPid)
        {
            _genericName = $"Quik7 MXP RX {colour} Application";
            _pic32Name = _genericName + " <PIC32>";
            _skyworksName = _genericName + " <Skyworks>";
            _pic32Pid = pic32Pid;
            _skyworksPid = skyworksPid;
        }

        Dictionary<string, object> _pic32IODeviceConfiguration;
        Dictionary<string, object> PIC32IODeviceConfiguration
        {
            get { return _pic32IODeviceConfiguration ?? (_pic32IODeviceConfiguration = Configuration(_pic32Name, _pic32Pid)); }
        }

        Dictionary<string, object> _skyworksIODeviceConfiguration;
        Dictionary<string, object> SkyworksIODeviceConfiguration
        {
            get { return _skyworksIODeviceConfiguration ?? (_skyworksIODeviceConfiguration = Configuration(_skyworksName, _skyworksPid)); }
        }

        /// <summary>
        /// The name of the configuration the connected device was found through (matched by
        /// reference, the dictionaries are cached), else the generic one.
        /// </summary>
        public override string Name
        {
            get
            {
                if (ConnectedDevice != null)
                {
                    if (ConnectedDevice.Configuration == PIC32IODeviceConfiguration)
                    {
                        return _pic32Name;
                    }
                    if (ConnectedDevice.Configuration == SkyworksIODeviceConfiguration)
                    {
                        return _skyworksName;
                    }
                }
                return _genericName;
            }
        }

        public override List<Dictionary<string, object>> IODeviceConfigurations => new List<Dictionary<string, object>>
        {
            PIC32IODeviceConfiguration,
            SkyworksIODeviceConfiguration
        };

        Dictionary<string, object> Configuration(string description, USB_PID pid)
        {
            return new Dictionary<string, object>
            {
                { "DESCRIPTION", description },
                { "GENERIC_NAME", _genericName },
                { "IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
                { "CHANNEL_COUNT", 1 },
                { "CHANNEL_DESCRIPTIONS", new[] { "DIAG" } },
                { "ALLOWS_DUPLICATES", false },
                { "USB_VID", USB_VID.SELRIMEX },
                { "USB_PID", pid },
                { "USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
                { "USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT },
                { "HID_USAGE_PAGE", (ushort)0xFF00 },
                { "HID_USAGE_ID", (ushort)0x0001 },
                { "BLE_BASENAME", BLE_BASENAME.QUIK7MXP },
                { "BLE_REQUIRE_CLASSIC_COUNTERPART", false },
                { "BLE_MINIMUM_RSSI_THRESHOLD", -70 },
                { "BLE_GATT_CHANNEL_SERVICE_UUID_STRS", new string[] { "49535343-fe7d-4ae5-8fa9-9fafd205e455" } },
                { "BLE_GATT_CHANNEL_TX_CHARACTERISTIC_UUID_STRS", new string[] { "49535343-8841-43f4-a8d4-ecbe34729bb3" } },
                { "BLE_GATT_CHANNEL_RX_CHARACTERISTIC_UUID_STRS", new string[] { "49535343-1e4d-4bd9-ba61-23c647249616" } },
                { "BLE_GATT_CHANNEL_PREFERRED_MTUS", new int[] { 256 } },
            };
        }
    }
}
