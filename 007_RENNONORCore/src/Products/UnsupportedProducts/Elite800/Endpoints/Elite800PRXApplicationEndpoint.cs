/*
 * Describes Elite_800_P_RX as a single device configuration that carries both USB HID keys and
 * Bluetooth LE keys. It is built once per endpoint instance and returned in a one-item list. Among
 * the four Elite 800 endpoints, only the name and USB_PID differ.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.Elite800.Endpoints
{
    public class Elite800PRXApplicationEndpoint : DIAGEndpoint
    {
        private string _productName { get { return "Elite_800_P_RX"; } }
        /// <summary>
        /// Stays null until the first read and is then reused, so the random identifier is fixed
        /// for this instance only.
        /// </summary>
        private Dictionary<string, object> _ioDeviceConfiguration;
        private Dictionary<string, object> IODeviceConfiguration
        {
            get
            {
                if (_ioDeviceConfiguration == null)
                {
                    // Values are stored as objects, so readers must unbox them as the exact type
                    // used here: ushort for the HID usage values, int for the channel count, RSSI
                    // threshold and MTU entries, and string arrays for the GATT UUIDs.
                    _ioDeviceConfiguration = new Dictionary<string, object> {
                        { "DESCRIPTION", _productName },
                        { "GENERIC_NAME", _productName },
                        { "IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
                        { "CHANNEL_COUNT", 1 },
                        { "ALLOWS_DUPLICATES", false },
                        { "USB_VID", USB_VID.SELRIMEX },
                        { "USB_PID", USB_PID.Elite_800_P_RX },
                        { "USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
                        { "USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT },
                        { "HID_USAGE_PAGE", (ushort)0xff00 },
                        { "HID_USAGE_ID", (ushort)0x0001 },
                        { "BLE_BASENAME", "SelriMex Elite 800" },
                        { "BLE_REQUIRE_CLASSIC_COUNTERPART", false },
                        { "BLE_MINIMUM_RSSI_THRESHOLD", -70 },
                        { "BLE_GATT_CHANNEL_SERVICE_UUID_STRS", new string[] { "49535343-fe7d-4ae5-8fa9-9fafd205e455" } },
                        { "BLE_GATT_CHANNEL_TX_CHARACTERISTIC_UUID_STRS", new string[] { "49535343-8841-43f4-a8d4-ecbe34729bb3" } },
                        { "BLE_GATT_CHANNEL_RX_CHARACTERISTIC_UUID_STRS", new string[] { "49535343-1e4d-4bd9-ba61-23c647249616" } },
                        { "BLE_GATT_CHANNEL_PREFERRED_MTUS", new int[] { 256 } }
                    };
                }

                return _ioDeviceConfiguration;
            }
        }
        public override string Name { get { return _productName; } }
        /// <summary>
        /// Each call returns a fresh list that wraps the same cached dictionary, so changes made to
        /// the dictionary are seen by later callers.
        /// </summary>
        public override List<Dictionary<string, object>> IODeviceConfigurations { get { return new List<Dictionary<string, object>> { IODeviceConfiguration }; } }
    }
}
