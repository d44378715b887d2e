/*
 * Describes two configurations under which a Halo X TX bootloader can be found: a WINUSB one and a
 * HID input/output one. The endpoint is named after whichever one the connected device matched.
 * Both dictionaries are built lazily and cached, so the list returned by IODeviceConfigurations
 * holds the same references that Name compares.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Halo.Endpoints.HaloX
{
  public class HaloXTXBootloaderEndpoint : BootloaderEndpoint
  {
    const string XBOX_NAME = "Halo X TX Bootloader <Xbox mode>";
    const string PC_NAME = "Halo X TX Bootloader <PC mode>";
    const string GENERIC_NAME = "Halo X TX Bootloader";

    /// <summary>
    /// Backs PSIOIDeviceConfiguration, whose dictionary carries XBOX_NAME and
    /// USB_PID.HALOX_TX_GIP_BOOTLOADER, so a match on it reports XBOX_NAME.
    /// </summary>
    Dictionary<string, object> _psIODeviceConfiguration;
    Dictionary<string, object> _pcIODeviceConfiguration;

    Dictionary<string, object> PSIOIDeviceConfiguration
    {
      get
      {
        // Uses WINUSB transport and, unlike the PC configuration, sets no HID_USAGE_PAGE or
        // HID_USAGE_ID.
        if (_psIODeviceConfiguration == null)
          _psIODeviceConfiguration = new Dictionary<string, object> {
            {"GENERIC_NAME", GENERIC_NAME },
            {"DESCRIPTION", XBOX_NAME },
            {"IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
            {"CHANNEL_COUNT", 1 },
            {"CHANNEL_DESCRIPTIONS", new [] {"DIAG"} },
            {"ALLOWS_DUPLICATES", false },
            {"USB_VID", USB_VID.SELRIMEX },
            {"USB_PID", USB_PID.HALOX_TX_GIP_BOOTLOADER },
            {"USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
            {"USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.WINUSB }
          };
        return _psIODeviceConfiguration;
      }
    }

    Dictionary<string, object> PCIODeviceConfiguration
    {
      get
      {
        if (_pcIODeviceConfiguration == null)
          _pcIODeviceConfiguration = new Dictionary<string, object> {
            {"GENERIC_NAME", GENERIC_NAME },
            {"DESCRIPTION", PC_NAME },
            {"IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
            {"CHANNEL_COUNT", 1 },
            {"CHANNEL_DESCRIPTIONS", new [] {"DIAG"} },
            {"ALLOWS_DUPLICATES", false },
            {"USB_VID", USB_VID.SELRIMEX },
            {"USB_PID", USB_PID.HALOX_TX_PC_BOOTLOADER },
            {"USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
            {"USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT },
            {"HID_USAGE_PAGE", (ushort)0xFF00 },
            {"HID_USAGE_ID", (ushort)0x0001 }
          };
        return _pcIODeviceConfiguration;
      }
    }

    public override int IOMessageDefaultResponseTimeout { get; } = 1500;

    public override string Name
    {
      get
      {
        // Reference checks in order: PSIOIDeviceConfiguration gives XBOX_NAME,
        // PCIODeviceConfiguration gives PC_NAME, and anything else or no device gives
        // GENERIC_NAME.
        if (ConnectedDevice != null)
        {
          if (ConnectedDevice.Configuration == PSIOIDeviceConfiguration)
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
        // A new list on each call that wraps the two cached dictionaries, with
        // PSIOIDeviceConfiguration first.
        return new List<Dictionary<string, object>> {
          PSIOIDeviceConfiguration,
          PCIODeviceConfiguration,
        };
      }
    }
  }
}
