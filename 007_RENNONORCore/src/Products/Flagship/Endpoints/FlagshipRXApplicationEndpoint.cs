/*
 * Describes how the Flagship RX application-mode device is matched as an I/O device. It uses one
 * lazily built configuration dictionary that holds the USB identifiers, the HID usage values and a
 * single DIAG channel, and hands it out through IODeviceConfigurations.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;
using System;
using System.Collections.Generic;

namespace RENNONOR.Core.Products.Flagship.Endpoints
{
    public class FlagshipRXApplicationEndpoint : ProductEndpoint
    {
        public override string Name => "Flagship RX Application";

        private Dictionary<string, object> _deviceConfiguration;
        /// <summary>
        /// Built on first access and then cached, so the random IDENTIFIER_UUID_STR is generated
        /// once per endpoint instance and every later read returns the same dictionary object;
        /// DESCRIPTION takes its value from Name.
        /// </summary>
        private Dictionary<string, object> DeviceConfiguration
        {
            get
            {
                if (null == _deviceConfiguration)
                {
                    _deviceConfiguration = new Dictionary<string, object>
                    {
                        { "DESCRIPTION", Name },
                        { "IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
                        { "CHANNEL_COUNT", 1 },
                        { "CHANNEL_DESCRIPTIONS", new string[] { "DIAG" } },
                        { "USB_VID", USB_VID.EVVEZO },
                        { "USB_PID", USB_PID.FLAGSHIP_RX_APP },
                        { "USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
                        { "USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT },
                        { "HID_USAGE_PAGE", (ushort)0xFF00 },
                        { "HID_USAGE_ID", (ushort)0x0001 }
                    };
                }
                return _deviceConfiguration;
            }
        }

        public override List<Dictionary<string, object>> IODeviceConfigurations
        {
            get
            {
                // Each call makes a new one-element list, but the element is always the same
                // cached dictionary, so the identifier stays the same across calls.
                return new List<Dictionary<string, object>> { DeviceConfiguration };
            }
        }
    }
}
