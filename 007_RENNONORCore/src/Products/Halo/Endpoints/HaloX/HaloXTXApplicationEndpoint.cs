/*
 * Provides a single USB HID device configuration for a Halo X TX application in PC mode. The
 * endpoint is named PC_NAME only while the connected device uses that cached configuration, and
 * DIAG messages go from USB_BASE_PC to TRANSMITTER by default.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.IOMessages.DIAG;
using static RENNONOR.Core.Products.IOMessages.DIAG.Constants;

namespace RENNONOR.Core.Products.Halo.Endpoints.HaloX
{
  public class HaloXTXApplicationEndpoint : DIAGEndpoint
  {
    const string PC_NAME = "Halo X TX Application <PC mode>";
    const string GENERIC_NAME = "Halo X TX Application";
    Dictionary<string, object> _pcIODeviceConfiguration;

    Dictionary<string, object> PCIODeviceConfiguration
    {
      get
      {
        // Created once and then reused, so its Guid stays fixed and the reference comparison in
        // Name can succeed.
        if (_pcIODeviceConfiguration == null)
          _pcIODeviceConfiguration = new Dictionary<string, object> {
            {"GENERIC_NAME", GENERIC_NAME },
            {"DESCRIPTION", PC_NAME },
            {"IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
            {"CHANNEL_COUNT", 1 },
            {"CHANNEL_DESCRIPTIONS", new [] {"DIAG"} },
            {"ALLOWS_DUPLICATES", false },
            {"USB_VID", USB_VID.SELRIMEX },
            {"USB_PID", USB_PID.HALOX_TX_PC_APP },
            {"USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
            {"USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT },
            {"HID_USAGE_PAGE", (ushort)0xFF00 },
            {"HID_USAGE_ID", (ushort)0x0001 }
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
        // A null ConnectedDevice short-circuits before Configuration is read. Any configuration
        // other than the cached one gives GENERIC_NAME.
        if (ConnectedDevice != null && ConnectedDevice.Configuration == PCIODeviceConfiguration)
          return PC_NAME;
        return GENERIC_NAME;
      }
    }

    public override List<Dictionary<string, object>> IODeviceConfigurations
    {
      get
      {
        return new List<Dictionary<string, object>> {
          PCIODeviceConfiguration
        };
      }
    }
  }
}
