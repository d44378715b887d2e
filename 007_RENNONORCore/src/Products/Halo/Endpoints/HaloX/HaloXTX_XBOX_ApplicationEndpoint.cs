/*
 * Provides a single device configuration for a Halo X TX application reached over GIP transport.
 * The endpoint has a fixed name and default DIAG addressing from USB_BASE_PC to TRANSMITTER.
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
  public class HaloXTX_XBOX_ApplicationEndpoint : DIAGEndpoint
  {
    const string XBOX_NAME = "Halo X TX Application <Xbox mode>";
    /// <summary>
    /// Filled on first read and reused for the life of the instance, so IDENTIFIER_UUID_STR is
    /// generated once.
    /// </summary>
    Dictionary<string, object> _xBoxIDeviceConfiguration;

    Dictionary<string, object> XBoxIDeviceConfiguration
    {
      get
      {
        // GENERIC_NAME and DESCRIPTION are both XBOX_NAME. The four BLE GATT keys are set, but
        // BLE_BASENAME, BLE_REQUIRE_CLASSIC_COUNTERPART and BLE_MINIMUM_RSSI_THRESHOLD are not,
        // unlike the other configurations that carry GATT keys.
        if (_xBoxIDeviceConfiguration == null)
          _xBoxIDeviceConfiguration = new Dictionary<string, object> {
            {"GENERIC_NAME", XBOX_NAME },
            {"DESCRIPTION", XBOX_NAME },
            {"IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
            {"CHANNEL_COUNT", 1 },
            {"CHANNEL_DESCRIPTIONS", new [] {"DIAG"} },
            {"ALLOWS_DUPLICATES", false },
            {"USB_VID", USB_VID.SELRIMEX },
            {"USB_PID", USB_PID.HALOX_TX_GIP_APP },
            {"USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
            {"USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.GIP },
            {"HID_USAGE_PAGE", (ushort)0xFF00 },
            {"HID_USAGE_ID", (ushort)0x0001 },
            { "BLE_GATT_CHANNEL_SERVICE_UUID_STRS", new string[] { "49535343-fe7d-4ae5-8fa9-9fafd205e455" } },
            { "BLE_GATT_CHANNEL_TX_CHARACTERISTIC_UUID_STRS", new string[] { "49535343-8841-43f4-a8d4-ecbe34729bb3" } },
            { "BLE_GATT_CHANNEL_RX_CHARACTERISTIC_UUID_STRS", new string[] { "49535343-1e4d-4bd9-ba61-23c647249616" } },
            { "BLE_GATT_CHANNEL_PREFERRED_MTUS", new int[] { 256 }  }
          };
        return _xBoxIDeviceConfiguration;
      }
    }

    public override int IOMessageDefaultResponseTimeout { get; } = 1500;
    public override DIAG_ADDRESS SourceAddress { get; } = DIAG_ADDRESS.USB_BASE_PC;
    public override DIAG_ADDRESS DestinationAddress { get; } = DIAG_ADDRESS.TRANSMITTER;
    /// <summary>
    /// Always XBOX_NAME, whether or not a device is connected, so Name never reads ConnectedDevice
    /// or the cached configuration.
    /// </summary>
    public override string Name { get { return XBOX_NAME; } }

    public override List<Dictionary<string, object>> IODeviceConfigurations
    {
      get
      {
        // Returns a new one-entry list around the cached dictionary on each call.
        return new List<Dictionary<string, object>> {
          XBoxIDeviceConfiguration
        };
      }
    }
  }
}
