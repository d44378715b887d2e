using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.Atlas.Endpoints
{
    /// <summary>
    /// The Longbow receiver (the headset) on USB: a vendor-defined HID interface that speaks DIAG.
    /// </summary>
    public class LongbowRXApplicationEndpoint : DIAGEndpoint
    {
        const string NAME = "Longbow RX Application";

        Dictionary<string, object> _ioDeviceConfiguration;

        Dictionary<string, object> IODeviceConfiguration
        {
            get
            {
                if (_ioDeviceConfiguration == null)
                    _ioDeviceConfiguration = new Dictionary<string, object> {
                        {"DESCRIPTION", NAME },
                        {"GENERIC_NAME", NAME },
                        {"IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
                        {"CHANNEL_COUNT", 1 },
                        {"CHANNEL_DESCRIPTIONS", new [] {"DIAG"} },
                        {"ALLOWS_DUPLICATES", false },
                        {"USB_VID", USB_VID.SELRIMEX },
                        {"USB_PID", USB_PID.LONGBOW_RX_APP },
                        {"USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
                        {"USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT },
                        {"HID_USAGE_PAGE", (ushort)0xFF00 },
                        {"HID_USAGE_ID", (ushort)0x0001 }
                    };
                return _ioDeviceConfiguration;
            }
        }

        public override string Name => NAME;

        public override List<Dictionary<string, object>> IODeviceConfigurations => new List<Dictionary<string, object>> { IODeviceConfiguration };
    }
}
