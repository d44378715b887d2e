/*
 * Describes one USB HID device configuration, with Bluetooth LE settings added, under which a Halo
 * P RX application can be found. It also reports a display name that depends on whether the
 * connected device matched that configuration. The dictionary is built once per instance and then
 * reused, so IODeviceConfigurations hands out the same object that Name later compares.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.IOMessages.DIAG;
using static RENNONOR.Core.Products.IOMessages.DIAG.Constants;

namespace RENNONOR.Core.Products.Halo.Endpoints.HaloP
{
  public class HaloPRXApplicationEndpoint : DIAGEndpoint
  {
    const string PC_NAME = "Halo P RX Application <PC mode>";
    const string GENERIC_NAME = "Halo P RX Application";
    /// <summary>
    /// Stays null until IODeviceConfiguration is first read, then holds the only dictionary this
    /// instance returns.
    /// </summary>
    Dictionary<string, object> _ioDeviceConfiguration;

    Dictionary<string, object> IODeviceConfiguration
    {
      get
      {
        // The dictionary is built on first read and kept. That gives IDENTIFIER_UUID_STR one Guid
        // per instance and lets the reference test in Name match, whereas a fresh dictionary on
        // each read would never equal the connected one.
        if (_ioDeviceConfiguration == null)
          _ioDeviceConfiguration = new Dictionary<string, object> {
            {"DESCRIPTION", PC_NAME },
            {"GENERIC_NAME", GENERIC_NAME },
            {"IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
            {"CHANNEL_COUNT", 1 },
            {"CHANNEL_DESCRIPTIONS", new [] {"DIAG"} },
            {"ALLOWS_DUPLICATES", false },
            {"USB_VID", USB_VID.SELRIMEX },
            {"USB_PID", USB_PID.HALOP_RX_APP },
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
    /// Only the destination is overridden here, so the source address comes from DIAGEndpoint; the
    /// TX endpoints also set SourceAddress.
    /// </summary>
    public override DIAG_ADDRESS DestinationAddress { get; } = DIAG_ADDRESS.HEADSET;

    public override string Name
    {
      get
      {
        // Dictionary == compares references, so PC_NAME is returned only when the connected device
        // holds this cached object. A null device, or any other dictionary even with equal
        // contents, falls through to GENERIC_NAME.
        if (ConnectedDevice != null && ConnectedDevice.Configuration == IODeviceConfiguration)
          return PC_NAME;
        return GENERIC_NAME;
      }
    }

    public override List<Dictionary<string, object>> IODeviceConfigurations
    {
      get
      {
        return new List<Dictionary<string, object>> {
          IODeviceConfiguration
        };
      }
    }
  }
}
