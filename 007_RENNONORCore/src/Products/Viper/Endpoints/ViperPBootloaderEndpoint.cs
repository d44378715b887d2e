using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.Viper.Endpoints
{
    /// <summary>
    /// Describes the headset while it sits in firmware-update mode, so the app can find it under
    /// its bootloader product ID rather than its normal one.
    /// </summary>
    public class ViperPBootloaderEndpoint : BootloaderEndpoint
    {
        private Dictionary<string, object> _bootloaderIODeviceConfiguration;

        protected override Dictionary<string, object> BootloaderIODeviceConfiguration
        {
            get
            {
                // Built once per instance, so the UUID stays fixed for the endpoint's lifetime; a
                // fresh dictionary per read would give each caller a different identifier.
                if (_bootloaderIODeviceConfiguration == null)
                {
                    _bootloaderIODeviceConfiguration = new Dictionary<string, object>
                    {
                        { "DESCRIPTION", Name },
                        { "IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
                        { "CHANNEL_COUNT", 1 },
                        { "CHANNEL_DESCRIPTIONS", new string[] { "DIAG" } },
                        { "USB_VID", USB_VID.SELRIMEX },
                        { "USB_PID", USB_PID.VIPERP_BOOTLOADER },
                        { "USB_INTERFACE_INDEX",  USB_INTERFACE_INDEX.NONE},
                        { "USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT },
                        { "HID_USAGE_PAGE", (ushort)0XFF00 },
                        { "HID_USAGE_ID", (ushort)1 },
                    };
                }

                return _bootloaderIODeviceConfiguration;
            }
        }

        public override string Name => "Viper P Bootloader";
    }
}
