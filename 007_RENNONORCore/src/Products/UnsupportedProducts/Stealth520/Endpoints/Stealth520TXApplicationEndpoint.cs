/*
 * Describes a single-channel HID endpoint as a key/value configuration, exposed through the
 * overridden IODeviceConfigurations. The dictionary is built on first read and then reused, so
 * every later read on this instance sees the same values, including the same generated identifier.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.Stealth520.Endpoints
{
    public class Stealth520TXApplicationEndpoint : DIAGEndpoint
    {
        #region HIDDEN
        
        #region PROPERTIES

        #region PRIVATE PROPERTIES

        #region MANAGED

        /// <summary>
        /// One string feeds Name and both the DESCRIPTION and GENERIC_NAME entries, so changing it
        /// renames all three together.
        /// </summary>
        private string _productName => "Stealth520 TX";
        
        #endregion
        
        #region UNMANAGED

        /// <summary>
        /// Null until IODeviceConfiguration is first read; after that it holds the single
        /// dictionary this instance hands out.
        /// </summary>
        private Dictionary<string, object> _ioDeviceConfiguration;
        
        private Dictionary<string, object> IODeviceConfiguration {
            get {
                // Builds the dictionary once per instance; another instance of this endpoint
                // builds its own copy with a different identifier.
                if (_ioDeviceConfiguration == null)
                {
                    // IDENTIFIER_UUID_STR comes from Guid.NewGuid at build time, so it stays fixed
                    // for this instance but differs between instances and runs; CHANNEL_COUNT is 1
                    // with duplicates disallowed.
                    _ioDeviceConfiguration = new Dictionary<string, object>
                    {
                        { "DESCRIPTION", _productName },
                        { "GENERIC_NAME", _productName },
                        { "IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
                        { "CHANNEL_COUNT", 1 },
                        { "ALLOWS_DUPLICATES", false },
                        { "USB_VID", USB_VID.SELRIMEX },
                        { "USB_PID", USB_PID.STEALTH_520_TX },
                        { "USB_INTERFACE_INDEX",  USB_INTERFACE_INDEX.NONE},
                        { "USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT },
                        { "HID_USAGE_PAGE", (ushort)0XFF00 },
                        { "HID_USAGE_ID", (ushort)1 },
                    };
                }

                return _ioDeviceConfiguration;
            }
        }

        #endregion

        #endregion
        
        #endregion
        
        #endregion
        
        #region VISIBLE
        
        #region PROPERTIES
        
        #region PUBLIC PROPERTIES

        #region OVERRIDE

        public override string Name => _productName;
        
        /// <summary>
        /// Each read wraps the cached dictionary in a new one-element list, so replacing the list
        /// has no effect on later reads, but edits to the dictionary inside it persist for every
        /// later caller.
        /// </summary>
        public override List<Dictionary<string, object>> IODeviceConfigurations => new List<Dictionary<string, object>> { IODeviceConfiguration };

        #endregion
        
        #endregion
        
        #endregion
        
        #endregion
    }
}
