/*
 * Describes one DIAG endpoint, addressed to the headset, that can be reached through two device
 * configurations: one over WinUSB and one over HID with a vendor usage page. Each configuration
 * dictionary is built on first read and then cached. IODeviceConfigurations offers both of them.
 * Name matches the connected device's configuration by reference against the cached instances to
 * report which mode is in use, and falls back to the generic name.
 */
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Halo.Listeners;
using RENNONOR.Core.Products.Endpoints;
using static RENNONOR.Core.Products.IOMessages.DIAG.Constants;

namespace RENNONOR.Core.Products.Halo.Endpoints.HaloX {
    public class HaloXRXApplicationEndpoint : DIAGEndpoint{
        const string XBOX_NAME = "Halo X RX Application <Xbox mode>";
        const string PC_NAME = "Halo X RX Application <PC mode>";
        const string GENERIC_NAME = "Halo X RX Application";


        /// <summary>
        /// Cached WinUSB configuration. The dictionary is created once per endpoint instance, so
        /// its random IDENTIFIER_UUID_STR stays fixed for that instance and Name can recognise it
        /// by reference. Another endpoint instance gets a different identifier.
        /// </summary>
        Dictionary<string, object> _xBoxIDeviceConfiguration;
        Dictionary<string, object> XBoxIDeviceConfiguration {
            get {
                return _xBoxIDeviceConfiguration ?? (_xBoxIDeviceConfiguration = new Dictionary<string, object> () {
                    { "GENERIC_NAME", GENERIC_NAME },
                    { "DESCRIPTION", XBOX_NAME },
                    { "IDENTIFIER_UUID_STR", System.Guid.NewGuid ().ToString() },
                    { "CHANNEL_COUNT", 1},
                    { "CHANNEL_DESCRIPTIONS", new string[] { "DIAG" }},
                    { "ALLOWS_DUPLICATES", false },
                    { "USB_VID", USB_VID.SELRIMEX },
                    { "USB_PID", USB_PID.HALOX_RX_GIP_APP },
                    { "USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
                    { "USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.WINUSB },
                    { "BLE_BASENAME", "Stealth Pro Xbox" },
                    { "BLE_REQUIRE_CLASSIC_COUNTERPART", false },
                    { "BLE_MINIMUM_RSSI_THRESHOLD", -70 },
                    { "BLE_GATT_CHANNEL_SERVICE_UUID_STRS", new string[] { "49535343-fe7d-4ae5-8fa9-9fafd205e455" } },
                    { "BLE_GATT_CHANNEL_TX_CHARACTERISTIC_UUID_STRS", new string[] { "49535343-8841-43f4-a8d4-ecbe34729bb3" } },
                    { "BLE_GATT_CHANNEL_RX_CHARACTERISTIC_UUID_STRS", new string[] { "49535343-1e4d-4bd9-ba61-23c647249616" } },
                    { "BLE_GATT_CHANNEL_PREFERRED_MTUS", new int[] { 256 } },
                });//dictionary
            }
        }


        /// <summary>
        /// Cached HID configuration. It matches the WinUSB one except for DESCRIPTION, USB_PID, the
        /// transport type and the two HID usage entries. All BLE entries are identical, so only the
        /// USB side tells the two modes apart.
        /// </summary>
        Dictionary<string, object> _pcIODeviceConfiguration;
        Dictionary<string, object> PCIODeviceConfiguration {
            get {
                return _pcIODeviceConfiguration ?? (_pcIODeviceConfiguration = new Dictionary<string, object> () {
                    { "GENERIC_NAME", GENERIC_NAME },
                    { "DESCRIPTION", PC_NAME },
                    { "IDENTIFIER_UUID_STR", System.Guid.NewGuid ().ToString() },
                    { "CHANNEL_COUNT", 1},
                    { "CHANNEL_DESCRIPTIONS", new string[] { "DIAG" }},
                    { "ALLOWS_DUPLICATES", false },
                    { "USB_VID", USB_VID.SELRIMEX },
                    { "USB_PID", USB_PID.HALOX_RX_PC_APP },
                    { "USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
                    { "USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT },
                    { "HID_USAGE_PAGE", (ushort)0xFF00 },
                    { "HID_USAGE_ID",(ushort) 0x0001 },
                    { "BLE_BASENAME", "Stealth Pro Xbox" },
                    { "BLE_REQUIRE_CLASSIC_COUNTERPART", false },
                    { "BLE_MINIMUM_RSSI_THRESHOLD", -70 },
                    { "BLE_GATT_CHANNEL_SERVICE_UUID_STRS", new string[] { "49535343-fe7d-4ae5-8fa9-9fafd205e455" } },
                    { "BLE_GATT_CHANNEL_TX_CHARACTERISTIC_UUID_STRS", new string[] { "49535343-8841-43f4-a8d4-ecbe34729bb3" } },
                    { "BLE_GATT_CHANNEL_RX_CHARACTERISTIC_UUID_STRS", new string[] { "49535343-1e4d-4bd9-ba61-23c647249616" } },
                    { "BLE_GATT_CHANNEL_PREFERRED_MTUS", new int[] { 256 } },
                });//dictionary
            }
        }


        /// <summary>
        /// Default response timeout of 1500 reported to the DIAG base class for messages sent
        /// through this endpoint.
        /// </summary>
        public override int IOMessageDefaultResponseTimeout {
            get { return 1500; }
        }


        public override DIAG_ADDRESS DestinationAddress => DIAG_ADDRESS.HEADSET;


        /// <summary>
        /// Reports a mode-specific name only while a device is connected and its Configuration is
        /// one of the two cached dictionaries, compared by reference. A disconnected endpoint
        /// yields GENERIC_NAME. So does a device carrying any other dictionary, even one with equal
        /// contents.
        /// </summary>
        public override string Name {
            get {
                if(ConnectedDevice != null) {
                    if(ConnectedDevice.Configuration == XBoxIDeviceConfiguration) {
                        return XBOX_NAME;
                    }
                    else
                    if(ConnectedDevice.Configuration == PCIODeviceConfiguration) {
                        return PC_NAME;
                    }
                }

                return GENERIC_NAME;
            }
        }
        /// <summary>
        /// A new list is built on each read, but it holds the same two cached dictionaries, which
        /// keeps the reference comparison in Name valid. The WinUSB entry comes first.
        /// </summary>
        public override List<Dictionary<string, object>> IODeviceConfigurations => new List<Dictionary<string, object>>() { XBoxIDeviceConfiguration, PCIODeviceConfiguration };

        /// <summary>
        /// Follow-on delay of 50 reported to the base class alongside the 1500 response timeout.
        /// </summary>
        public override int IOMessageFollowonDelay => 50;
    }
}
