using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.Atlas.Endpoints
{
    /// <summary>
    /// The Dagger headset's application: its CNX audio chip. Its HID interface only shows that the
    /// headset is plugged in (HID_PRESENCE_ONLY, nothing is written to it): Dagger is not asked
    /// for its firmware version or settings over DIAG. GetAllWin32AudioSettingsTask takes the USB
    /// VID and PID of the Windows audio device from CNXIODeviceConfiguration.
    /// </summary>
    public class DaggerApplicationEndpoint : DIAGEndpoint
    {
        const string NAME = "Dagger Application";

        Dictionary<string, object> _cnxIODeviceConfiguration;

        /// <summary>
        /// Built once per endpoint, so its identifier stays the same on every read.
        /// </summary>
        public Dictionary<string, object> CNXIODeviceConfiguration
        {
            get
            {
                if (_cnxIODeviceConfiguration == null)
                    _cnxIODeviceConfiguration = new Dictionary<string, object> {
                        {"DESCRIPTION", NAME },
                        {"GENERIC_NAME", NAME },
                        {"IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
                        {"CHANNEL_COUNT", 1 },
                        {"ALLOWS_DUPLICATES", false },
                        {"USB_VID", USB_VID.SELRIMEX },
                        {"USB_PID", USB_PID.DAGGER_APP },
                        {"USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
                        {"USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT },
                        {"HID_USAGE_PAGE", (ushort)0xFF00 },
                        {"HID_USAGE_ID", (ushort)0x0001 },
                        {"HID_PRESENCE_ONLY", true }
                    };
                return _cnxIODeviceConfiguration;
            }
        }

        public override string Name => NAME;

        public override List<Dictionary<string, object>> IODeviceConfigurations => new List<Dictionary<string, object>> { CNXIODeviceConfiguration };
    }
}
