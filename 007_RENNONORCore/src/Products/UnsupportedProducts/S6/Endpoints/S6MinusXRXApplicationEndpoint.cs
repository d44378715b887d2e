using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.S6.Endpoints
{
    /// <summary>
    /// Describes how to open this device as a single vendor-defined HID input/output interface.
    /// </summary>
    public class S6MinusXRXApplicationEndpoint : DIAGEndpoint
    {
        Dictionary<string, object> _ioDeviceConfiguration;
        /// <summary>
        /// This one string is used for Name, DESCRIPTION and GENERIC_NAME.
        /// </summary>
        string _productName = "S6Minus X RX";

        private Dictionary<string, object> IODeviceConfiguration
        {
            get
            {
                // Built once per instance, so the generated UUID stays the same on every read.
                if (_ioDeviceConfiguration == null)
                {
                    // The USB_PID here must match the product's ProductIdentifier.
                    _ioDeviceConfiguration = new Dictionary<string, object>
                                    {
                                        {"DESCRIPTION", _productName},
                                        {"GENERIC_NAME", _productName},
                                        {"IDENTIFIER_UUID_STR", Guid.NewGuid().ToString()},
                                        {"CHANNEL_COUNT", 1},
                                        {"ALLOWS_DUPLICATES", false},
                                        {"USB_VID", USB_VID.SELRIMEX},
                                        {"USB_PID", USB_PID.S6Minus_X_RX},
                                        {"USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE},
                                        {"USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT},
                                        {"HID_USAGE_PAGE", (ushort)0xFF00},
                                        {"HID_USAGE_ID", (ushort)0x01},
                                    };
                }
                return _ioDeviceConfiguration;
            }
        }

        public override string Name => _productName;

        public override List<Dictionary<string, object>> IODeviceConfigurations => new List<Dictionary<string, object>>(new Dictionary<string, object>[] { IODeviceConfiguration });
    }
}
