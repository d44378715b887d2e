/*
 * Offers two USB HID device configurations for a Halo P TX application, one per mode, and names
 * the endpoint after whichever one the connected device matched. Each dictionary is built on first
 * read and kept, so the list from IODeviceConfigurations and the checks in Name share the same two
 * objects. Messages default to USB_BASE_PC as source and TRANSMITTER as destination.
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
  public class HaloPTXApplicationEndpoint : DIAGEndpoint
  {
    const string PS_NAME = "Halo P TX Application <PS mode>";
    const string PC_NAME = "Halo P TX Application <PC mode>";
    const string GENERIC_NAME = "Halo P TX Application";
    /// <summary>
    /// Both fields stay null until their property is first read; reading Name or
    /// IODeviceConfigurations creates them.
    /// </summary>
    Dictionary<string, object> _psIODeviceConfiguration;
    Dictionary<string, object> _pcIODeviceConfiguration;

    Dictionary<string, object> PSIOIDeviceConfiguration
    {
      get
      {
        if (_psIODeviceConfiguration == null)
          _psIODeviceConfiguration = new Dictionary<string, object> {
            {"DESCRIPTION", PS_NAME },
            {"GENERIC_NAME", GENERIC_NAME },
            {"IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
            {"CHANNEL_COUNT", 1 },
            {"CHANNEL_DESCRIPTIONS", new [] {"DIAG"} },
            {"ALLOWS_DUPLICATES", false },
            {"USB_VID", USB_VID.SELRIMEX },
            {"USB_PID", USB_PID.HALOP_TX_PS_APP },
            {"USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
            {"USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT },
            {"HID_USAGE_PAGE", (ushort)0xFF00 },
            {"HID_USAGE_ID", (ushort)0x0001 }
          };
        return _psIODeviceConfiguration;
      }
    }
    Dictionary<string, object> PCIODeviceConfiguration
    {
      get
      {
        // This configuration carries only the naming, identity, USB and HID keys, with no
        // CHANNEL_COUNT, CHANNEL_DESCRIPTIONS or ALLOWS_DUPLICATES entries.
        if (_pcIODeviceConfiguration == null)
          _pcIODeviceConfiguration = new Dictionary<string, object> {
            {"DESCRIPTION", PC_NAME },
            {"GENERIC_NAME", GENERIC_NAME },
            {"IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
            {"USB_VID", USB_VID.SELRIMEX },
            {"USB_PID", USB_PID.HALOP_TX_PC_APP },
            {"USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
            {"USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT },
            {"HID_USAGE_PAGE", (ushort)0xFF00 },
            {"HID_USAGE_ID", (ushort)0x0001 },
          };

        return _pcIODeviceConfiguration;
      }
    }

    public override int IOMessageDefaultResponseTimeout { get; } = 1500;
    public override DIAG_ADDRESS SourceAddress { get; } = DIAG_ADDRESS.USB_BASE_PC;
    public override DIAG_ADDRESS DestinationAddress { get; } = DIAG_ADDRESS.TRANSMITTER;

    public override string Name
    {
      get
      {
        // Tests each cached dictionary by reference. For example, a device bound to
        // PCIODeviceConfiguration fails the first test and yields PC_NAME, while a null device or
        // an unlisted configuration yields GENERIC_NAME.
        if (ConnectedDevice != null)
        {
          if (ConnectedDevice.Configuration == PSIOIDeviceConfiguration)
            return PS_NAME;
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
        // The PC entry comes before the PS entry. Both are the cached instances, so the list is
        // new on each call but its contents are not.
        return new List<Dictionary<string, object>> {
          PCIODeviceConfiguration,
          PSIOIDeviceConfiguration,
        };
      }
    }
  }
}
