using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.S700v2.Endpoints
{
    /// <summary>
    /// The blue Quick7 MXP (700 Gen 2 MAX for Xbox) headset's DIAG endpoint. The headset comes
    /// on two hardware platforms with their own USB PIDs, PIC32 (QUIK7MXP_RX_BLUE_APP) and Skyworks (QUIK7MXP_W_RX_BLUE_APP);
    /// the endpoint takes either, and GetRunningFWVersionTask sets the product's PID from the
    /// firmware it runs.
    /// </summary>
    public class Quik7MXPRXBlueApplicationEndpoint : DIAGEndpoint
    {
        const string PIC32_NAME = "Quik7 MXP RX Blue Application <PIC32>";
        const string SKYWORKS_NAME = "Quik7 MXP RX Blue Application <Skyworks>";
        const string GENERIC_NAME = "Quik7 MXP RX Blue Application";

        Dictionary<string, object> _pic32IODeviceConfiguration;
        Dictionary<string, object> PIC32IODeviceConfiguration
        {
            get { return _pic32IODeviceConfiguration ?? (_pic32IODeviceConfiguration = Configuration(PIC32_NAME, USB_PID.QUIK7MXP_RX_BLUE_APP)); }
        }

        Dictionary<string, object> _skyworksIODeviceConfiguration;
        Dictionary<string, object> SkyworksIODeviceConfiguration
        {
            get { return _skyworksIODeviceConfiguration ?? (_skyworksIODeviceConfiguration = Configuration(SKYWORKS_NAME, USB_PID.QUIK7MXP_W_RX_BLUE_APP)); }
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
                        return PIC32_NAME;
                    }
                    if (ConnectedDevice.Configuration == SkyworksIODeviceConfiguration)
                    {
                        return SKYWORKS_NAME;
                    }
                }
                return GENERIC_NAME;
            }
        }

        public override List<Dictionary<string, object>> IODeviceConfigurations => new List<Dictionary<string, object>>
        {
            PIC32IODeviceConfiguration,
            SkyworksIODeviceConfiguration
        };

        static Dictionary<string, object> Configuration(string description, USB_PID pid)
        {
            return new Dictionary<string, object>
            {
                { "DESCRIPTION", description },
                { "GENERIC_NAME", GENERIC_NAME },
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
