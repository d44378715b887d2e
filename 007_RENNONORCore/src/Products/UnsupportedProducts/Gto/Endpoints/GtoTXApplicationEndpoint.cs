/*
 * Describes the Gto TX as one HID input/output device configuration. It is built lazily per
 * endpoint instance as a string-keyed dictionary and returned in a one-item list.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.Gto.Endpoints
{
    public class GtoTXApplicationEndpoint : DIAGEndpoint
    {
        private string _productName { get { return "Gto TX"; } }
        private Dictionary<string, object> _ioDeviceConfiguration;
        private Dictionary<string, object> IODeviceConfiguration
        {
            get
            {
                // Created on the first read and reused afterwards, so this instance keeps one
                // identifier while separate instances get distinct ones.
                if (_ioDeviceConfiguration == null)
                {
                    // The ushort casts fix the type of the stored HID usage values, and
                    // CHANNEL_COUNT is stored as an int, so readers must unbox each as that type.
                    _ioDeviceConfiguration = new Dictionary<string, object> {
                        { "DESCRIPTION", _productName },
                        { "GENERIC_NAME", _productName },
                        { "IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
                        { "CHANNEL_COUNT", 1 },
                        { "ALLOWS_DUPLICATES", false },
                        { "USB_VID", USB_VID.SELRIMEX },
                        { "USB_PID", USB_PID.GTO_TX },
                        { "USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
                        { "USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT },
                        { "HID_USAGE_PAGE", (ushort)0xff00 },
                        { "HID_USAGE_ID", (ushort)0x0001 }
                    };
                }

                return _ioDeviceConfiguration;
            }
        }
        public override string Name { get { return _productName; } }
        /// <summary>
        /// Each call returns a new list, but the list holds the cached dictionary, so changes to
        /// that dictionary are seen on later calls.
        /// </summary>
        public override List<Dictionary<string, object>> IODeviceConfigurations { get { return new List<Dictionary<string, object>> { IODeviceConfiguration }; } }
    }
}
