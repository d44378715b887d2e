/*
 * Supplies the single USB HID device configuration, with Bluetooth LE settings, for a Halo P RX
 * bootloader. It is cached once per instance, returned in a one-entry list, and paired with a
 * fixed display name.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Halo.Endpoints.HaloP
{
  public class HaloPRXBootloaderEndpoint : BootloaderEndpoint
  {
    Dictionary<string, object> _ioDeviceConfiguration;

    Dictionary<string, object> IODeviceConfiguration
    {
      get
      {
        // The dictionary is cached on first read, so IDENTIFIER_UUID_STR stays one Guid for the
        // life of the instance. DESCRIPTION reads Name, which is a constant here, and unlike the
        // application configurations there is no GENERIC_NAME key.
        if (_ioDeviceConfiguration == null)
          _ioDeviceConfiguration = new Dictionary<string, object> {
            {"DESCRIPTION", Name },
            {"IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
            {"CHANNEL_COUNT", 1 },
            {"CHANNEL_DESCRIPTIONS", new [] {"DIAG"} },
            {"ALLOWS_DUPLICATES", false },
            {"USB_VID", USB_VID.SELRIMEX },
            {"USB_PID", USB_PID.HALOP_RX_BOOTLOADER },
            {"USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
            {"USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT },
            {"HID_USAGE_PAGE", (ushort)0xFF00 },
            {"HID_USAGE_ID", (ushort)0x0001 },
            { "BLE_BASENAME", "Stealth Pro PlayStation" },
            { "BLE_REQUIRE_CLASSIC_COUNTERPART", false },
            { "BLE_MINIMUM_RSSI_THRESHOLD", -70 },
            { "BLE_GATT_CHANNEL_SERVICE_UUID_STRS", new string[] { "49535343-fe7d-4ae5-8fa9-9fafd205e455" } },
            { "BLE_GATT_CHANNEL_TX_CHARACTERISTIC_UUID_STRS", new string[] { "49535343-8841-43f4-a8d4-ecbe34729bb3" } },
            { "BLE_GATT_CHANNEL_RX_CHARACTERISTIC_UUID_STRS", new string[] { "49535343-1e4d-4bd9-ba61-23c647249616" } },
            { "BLE_GATT_CHANNEL_PREFERRED_MTUS", new int[] { 256 }  }
          };
        return _ioDeviceConfiguration;
      }
    }

    public override int IOMessageDefaultResponseTimeout { get; } = 1500;

    /// <summary>
    /// Constant whatever ConnectedDevice holds, so no comparison with the cached configuration is
    /// made.
    /// </summary>
    public override string Name { get { return "Halo P RX Bootloader"; } }

    public override List<Dictionary<string, object>> IODeviceConfigurations
    {
      get
      {
        // A new list is built on each call, but it wraps the cached dictionary, so changing the
        // list does not affect the next call.
        return new List<Dictionary<string, object>> {
          IODeviceConfiguration
        };
      }
    }
  }
}
