using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.Atlas.Endpoints
{
    /// <summary>
    /// The Longbow transmitter's application: its PIC32 microcontroller, a vendor-defined HID
    /// interface that speaks DIAG. GetAllWin32AudioSettingsTask takes the USB VID and PID of the
    /// Windows audio device from PIC32IODeviceConfiguration.
    /// </summary>
    public class LongbowTXApplicationEndpoint : DIAGEndpoint
    {
        const string NAME = "Longbow TX Application";

        Dictionary<string, object> _pic32IODeviceConfiguration;

        /// <summary>
        /// Built once per endpoint, so its identifier stays the same on every read.
        /// </summary>
        public Dictionary<string, object> PIC32IODeviceConfiguration
        {
            get
            {
                if (_pic32IODeviceConfiguration == null)
                    _pic32IODeviceConfiguration = new Dictionary<string, object> {
                        {"DESCRIPTION", NAME },
                        {"GENERIC_NAME", NAME },
                        {"IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
                        {"CHANNEL_COUNT", 1 },
                        {"CHANNEL_DESCRIPTIONS", new [] {"DIAG"} },
                        {"ALLOWS_DUPLICATES", false },
                        {"USB_VID", USB_VID.SELRIMEX },
                        {"USB_PID", USB_PID.LONGBOW_TX_APP },
                        {"USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
                        {"USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT },
                        {"HID_USAGE_PAGE", (ushort)0xFF00 },
                        {"HID_USAGE_ID", (ushort)0x0001 }
                    };
                return _pic32IODeviceConfiguration;
            }
        }

        public override string Name => NAME;

        public override List<Dictionary<string, object>> IODeviceConfigurations => new List<Dictionary<string, object>> { PIC32IODeviceConfiguration };
    }
}
