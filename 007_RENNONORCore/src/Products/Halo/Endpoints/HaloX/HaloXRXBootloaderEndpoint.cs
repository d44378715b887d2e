/*
 * Describes the two configurations under which a Halo X RX bootloader can appear, one over WINUSB
 * and one over HID input/output, both with the same Bluetooth LE settings. It reports a
 * mode-specific name for whichever configuration the connected device uses. The two dictionaries
 * are created lazily and cached, so IODeviceConfigurations hands out the same objects that Name
 * later compares by reference.
 */
using System;

using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Halo.Endpoints.HaloX
{
  public class HaloXRXBootloaderEndpoint : BootloaderEndpoint
  {
    const string XBOX_NAME = "Halo X RX Bootloader <Xbox mode>";
    const string PC_NAME = "Halo X RX Bootloader <PC mode>";
    const string GENERIC_NAME = "Halo X RX Bootloader";

    /// <summary>
    /// Each field is filled on first access of its property and then reused, so each holds one
    /// fixed IDENTIFIER_UUID_STR per instance.
    /// </summary>
    Dictionary<string, object> _xboxIODeviceConfiguration;
    Dictionary<string, object> _pcIODeviceConfiguration;

    Dictionary<string, object> XBOXIOIDeviceConfiguration
    {
      get
      {
        // Uses WINUSB transport and USB_PID.HALOX_RX_GIP_BOOTLOADER, yet keeps the HID usage keys,
        // so both dictionaries here have the same nineteen keys and differ only in values.
        if (_xboxIODeviceConfiguration == null)
          _xboxIODeviceConfiguration = new Dictionary<string, object> {
            {"GENERIC_NAME", GENERIC_NAME },
            {"DESCRIPTION", XBOX_NAME },
            {"IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
            {"CHANNEL_COUNT", 1 },
            {"CHANNEL_DESCRIPTIONS", new [] {"DIAG"} },
            {"ALLOWS_DUPLICATES", false },
            {"USB_VID", USB_VID.SELRIMEX },
            {"USB_PID", USB_PID.HALOX_RX_GIP_BOOTLOADER },
            {"USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
            {"USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.WINUSB },
            {"HID_USAGE_PAGE", (ushort)0xFF00 },
            {"HID_USAGE_ID", (ushort)0x0001 },
            { "BLE_BASENAME", "Stealth Pro Xbox" },
            { "BLE_REQUIRE_CLASSIC_COUNTERPART", false },
            { "BLE_MINIMUM_RSSI_THRESHOLD", -70 },
            { "BLE_GATT_CHANNEL_SERVICE_UUID_STRS", new string[] { "49535343-fe7d-4ae5-8fa9-9fafd205e455" } },
            { "BLE_GATT_CHANNEL_TX_CHARACTERISTIC_UUID_STRS", new string[] { "49535343-8841-43f4-a8d4-ecbe34729bb3" } },
            { "BLE_GATT_CHANNEL_RX_CHARACTERISTIC_UUID_STRS", new string[] { "49535343-1e4d-4bd9-ba61-23c647249616" } },
            { "BLE_GATT_CHANNEL_PREFERRED_MTUS", new int[] { 256 }  }

          };
        return _xboxIODeviceConfiguration;
      }
    }

    Dictionary<string, object> PCIODeviceConfiguration
    {
      get
      {
        // Differs from the other configuration only in DESCRIPTION, IDENTIFIER_UUID_STR, USB_PID
        // and transport (HID_INPUT_OUTPUT). The different key order in the initializer does not
        // affect lookups.
        if (_pcIODeviceConfiguration == null)
          _pcIODeviceConfiguration = new Dictionary<string, object> {
            {"GENERIC_NAME", GENERIC_NAME },
            {"DESCRIPTION", PC_NAME },
            {"IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
            { "HID_USAGE_PAGE", (ushort)0xFF00 },
            { "HID_USAGE_ID", (ushort)0x0001 },
            { "CHANNEL_COUNT", 1 },
            { "CHANNEL_DESCRIPTIONS", new [] {"DIAG"} },
            { "ALLOWS_DUPLICATES", false },
            {"USB_VID", USB_VID.SELRIMEX },
            {"USB_PID", USB_PID.HALOX_RX_PC_BOOTLOADER },
            {"USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
            {"USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT },
            { "BLE_BASENAME", "Stealth Pro Xbox" },
            { "BLE_REQUIRE_CLASSIC_COUNTERPART", false },
            { "BLE_MINIMUM_RSSI_THRESHOLD", -70 },
            { "BLE_GATT_CHANNEL_SERVICE_UUID_STRS", new string[] { "49535343-fe7d-4ae5-8fa9-9fafd205e455" } },
            { "BLE_GATT_CHANNEL_TX_CHARACTERISTIC_UUID_STRS", new string[] { "49535343-8841-43f4-a8d4-ecbe34729bb3" } },
            { "BLE_GATT_CHANNEL_RX_CHARACTERISTIC_UUID_STRS", new string[] { "49535343-1e4d-4bd9-ba61-23c647249616" } },
            { "BLE_GATT_CHANNEL_PREFERRED_MTUS", new int[] { 256 }  }
          };
        return _pcIODeviceConfiguration;
      }
    }

    public override int IOMessageDefaultResponseTimeout { get; } = 1500;

    public override string Name
    {
      get
      {
        // Checks the XBOX dictionary first, then the PC one, both by reference. A null
        // ConnectedDevice or any other dictionary returns GENERIC_NAME.
        if (ConnectedDevice != null)
        {
          if (ConnectedDevice.Configuration == XBOXIOIDeviceConfiguration)
            return XBOX_NAME;
          else if (ConnectedDevice.Configuration == PCIODeviceConfiguration)
            return PC_NAME;
        }
        return GENERIC_NAME;
      }
    }

    public override List<Dictionary<string, object>> IODeviceConfigurations
    {
      get
      {
        // Lists the XBOX configuration before the PC one; both are the cached references that Name
        // compares against.
        return new List<Dictionary<string, object>> {
          XBOXIOIDeviceConfiguration,
          PCIODeviceConfiguration,
        };
      }
    }
  }
}
