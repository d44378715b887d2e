using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.Quick7.Endpoints
{
    /// <summary>
    /// Describes how to open this device as a single vendor-defined HID input/output interface.
    /// </summary>
    public class Quick7MXPTXBlueApplicationEndpoint : DIAGEndpoint
    {
        Dictionary<string, object> _ioDeviceConfiguration;
        /// <summary>
        /// This one string is used for Name, DESCRIPTION and GENERIC_NAME, so renaming it changes
        /// all three.
        /// </summary>
        string _productName = "Quick7MXP TX Blue";

        private Dictionary<string, object> IODeviceConfiguration
        {
            get
            {
                // The dictionary is built once per instance, so the generated UUID stays the same
                // on every read. A new endpoint instance gets a new UUID.
                if (_ioDeviceConfiguration == null)
                {
                    // The USB_PID here must match the product's ProductIdentifier. Usage page
                    // 0xFF00 lies in the HID vendor-defined range 0xFF00 to 0xFFFF.
                    _ioDeviceConfiguration = new Dictionary<string, object>
                                    {
                                        {"DESCRIPTION", _productName},
                                        {"GENERIC_NAME", _productName},
                                        {"IDENTIFIER_UUID_STR", Guid.NewGuid().ToString()},
                                        {"CHANNEL_COUNT", 1},
                                        {"ALLOWS_DUPLICATES", false},
                                        {"USB_VID", USB_VID.SELRIMEX},
                                        {"USB_PID", USB_PID.QUIK7MXP_TX_BLUE_APP},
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

        /// <summary>
        /// Each call returns a new list, but that list always holds the same cached dictionary, so
        /// edits to its entries persist.
        /// </summary>
        public override List<Dictionary<string, object>> IODeviceConfigurations => new List<Dictionary<string, object>>(new Dictionary<string, object>[] { IODeviceConfiguration });
    }
}
