using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.S700v2.Endpoints
{
    /// <summary>
    /// The S700v2 PlayStation headset's DIAG endpoint: vendor HID on USB, the BLE GATT channel on a phone.
    /// </summary>
    public class S700v2PApplicationEndpoint : DIAGEndpoint
    {
        const string NAME = "S700v2P RX Application";

        Dictionary<string, object> _ioDeviceConfiguration;

        /// <summary>
        /// Built once, so the UUID (which the device manager matches on) stays the same.
        /// </summary>
        Dictionary<string, object> IODeviceConfiguration
        {
            get
            {
                return _ioDeviceConfiguration ?? (_ioDeviceConfiguration = new Dictionary<string, object>
                {
                    { "DESCRIPTION", NAME },
                    { "GENERIC_NAME", NAME },
                    { "IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
                    { "CHANNEL_COUNT", 1 },
                    { "CHANNEL_DESCRIPTIONS", new[] { "DIAG" } },
                    { "ALLOWS_DUPLICATES", false },
                    { "USB_VID", USB_VID.SELRIMEX },
                    { "USB_PID", USB_PID.S700v2P_RX_APP },
                    { "USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
                    { "USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT },
                    { "HID_USAGE_PAGE", (ushort)0xFF00 },
                    { "HID_USAGE_ID", (ushort)0x0001 },
                    { "BLE_BASENAME", BLE_BASENAME.S700v2P },
                    { "BLE_REQUIRE_CLASSIC_COUNTERPART", false },
                    { "BLE_MINIMUM_RSSI_THRESHOLD", -70 },
                    { "BLE_GATT_CHANNEL_SERVICE_UUID_STRS", new string[] { "49535343-fe7d-4ae5-8fa9-9fafd205e455" } },
                    { "BLE_GATT_CHANNEL_TX_CHARACTERISTIC_UUID_STRS", new string[] { "49535343-8841-43f4-a8d4-ecbe34729bb3" } },
                    { "BLE_GATT_CHANNEL_RX_CHARACTERISTIC_UUID_STRS", new string[] { "49535343-1e4d-4bd9-ba61-23c647249616" } },
                    { "BLE_GATT_CHANNEL_PREFERRED_MTUS", new int[] { 256 } },
                });
            }
        }

        public override string Name => NAME;

        public override List<Dictionary<string, object>> IODeviceConfigurations => new List<Dictionary<string, object>> { IODeviceConfiguration };
    }
}
