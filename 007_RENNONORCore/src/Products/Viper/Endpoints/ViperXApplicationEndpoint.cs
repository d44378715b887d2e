using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.Viper.Endpoints
{
    /// <summary>
    /// DIAG endpoint of the Viper X amp. The amp shows up under its Xbox-mode or its PC-mode product
    /// ID (MCU_MODE VIPERX_XBOX / VIPERX_PC), so both configurations are listed; both share the BLE
    /// name the phone finds it by.
    /// </summary>
    public class ViperXApplicationEndpoint : DIAGEndpoint
    {
        const string XBOX_NAME = "Viper X Application <Xbox mode>";
        const string PC_NAME = "Viper X Application <PC mode>";
        const string GENERIC_NAME = "Viper X Application";

        Dictionary<string, object> _xBoxIODeviceConfiguration;
        Dictionary<string, object> _pcIODeviceConfiguration;

        /// <summary>
        /// Built once per instance, so Name can compare the connected device's configuration with
        /// it by reference and its UUID stays fixed.
        /// </summary>
        Dictionary<string, object> XBoxIODeviceConfiguration
        {
            get
            {
                return _xBoxIODeviceConfiguration ?? (_xBoxIODeviceConfiguration = Configuration(XBOX_NAME, USB_PID.VIPERX_XBOX_APP));
            }
        }

        Dictionary<string, object> PCIODeviceConfiguration
        {
            get
            {
                return _pcIODeviceConfiguration ?? (_pcIODeviceConfiguration = Configuration(PC_NAME, USB_PID.VIPERX_PC_APP));
            }
        }

        static Dictionary<string, object> Configuration(string description, USB_PID productId)
        {
            return new Dictionary<string, object>
            {
                { "DESCRIPTION", description },
                { "GENERIC_NAME", GENERIC_NAME },
                { "IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
                { "CHANNEL_COUNT", 1 },
                { "CHANNEL_DESCRIPTIONS", new string[] { "DIAG" } },
                { "ALLOWS_DUPLICATES", false },
                { "USB_VID", USB_VID.SELRIMEX },
                { "USB_PID", productId },
                { "USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
                { "USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT },
                { "HID_USAGE_PAGE", (ushort)0xFF00 },
                { "HID_USAGE_ID", (ushort)0x0001 },
                { "BLE_BASENAME", BLE_BASENAME.VIPERX },
                { "BLE_REQUIRE_CLASSIC_COUNTERPART", false },
                { "BLE_MINIMUM_RSSI_THRESHOLD", -70 },
                { "BLE_GATT_CHANNEL_SERVICE_UUID_STRS", new string[] { "49535343-fe7d-4ae5-8fa9-9fafd205e455" } },
                { "BLE_GATT_CHANNEL_TX_CHARACTERISTIC_UUID_STRS", new string[] { "49535343-8841-43f4-a8d4-ecbe34729bb3" } },
                { "BLE_GATT_CHANNEL_RX_CHARACTERISTIC_UUID_STRS", new string[] { "49535343-1e4d-4bd9-ba61-23c647249616" } },
                { "BLE_GATT_CHANNEL_PREFERRED_MTUS", new int[] { 256 } }
            };
        }

        public override string Name
        {
            get
            {
                if (ConnectedDevice != null)
                {
                    if (ConnectedDevice.Configuration == XBoxIODeviceConfiguration)
                    {
                        return XBOX_NAME;
                    }
                    if (ConnectedDevice.Configuration == PCIODeviceConfiguration)
                    {
                        return PC_NAME;
                    }
                }
                return GENERIC_NAME;
            }
        }

        /// <summary>
        /// The Xbox configuration (the product's own identifier) comes first.
        /// </summary>
        public override List<Dictionary<string, object>> IODeviceConfigurations => new List<Dictionary<string, object>> { XBoxIODeviceConfiguration, PCIODeviceConfiguration };
    }
}
