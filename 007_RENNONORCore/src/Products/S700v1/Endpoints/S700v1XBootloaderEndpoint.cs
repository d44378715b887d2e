using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.S700v1.Endpoints
{
    /// <summary>
    /// The S700v1 Xbox headset in bootloader mode.
    /// </summary>
    public class S700v1XBootloaderEndpoint : BootloaderEndpoint
    {
        Dictionary<string, object> _ioDeviceConfiguration;

        protected override Dictionary<string, object> BootloaderIODeviceConfiguration
        {
            get
            {
                return _ioDeviceConfiguration ?? (_ioDeviceConfiguration = new Dictionary<string, object>
                {
                    { "DESCRIPTION", Name },
                    { "IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
                    { "CHANNEL_COUNT", 1 },
                    { "CHANNEL_DESCRIPTIONS", new[] { "DIAG" } },
                    { "ALLOWS_DUPLICATES", false },
                    { "USB_VID", USB_VID.SELRIMEX },
                    { "USB_PID", USB_PID.S700v1X_RX_BOOTLOADER },
                    { "USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
                    { "USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT },
                    { "HID_USAGE_PAGE", (ushort)0xFF00 },
                    { "HID_USAGE_ID", (ushort)0x0001 },
                });
            }
        }

        /// <summary>
        /// Constant name, also the configuration's DESCRIPTION.
        /// </summary>
        public override string Name => "S700v1X RX Bootloader";
    }
}
