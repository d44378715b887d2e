/*
 * Describes the Flagship TX application as one HID input/output USB device with a single DIAG
 * channel and no interface index. The configuration dictionary is built on first read and then
 * reused, so its random UUID string stays fixed for the life of the endpoint.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.Flagship.Endpoints
{
    public class FlagshipTXApplicationEndpoint : ProductEndpoint
    {
        #region BEGIN PROPERTIES

        public override string Name => "Flagship TX Application";

        /// <summary>
        /// Null until DeviceConfiguration is first read.
        /// </summary>
        private Dictionary<string, object> _deviceConfiguration = null;
        private Dictionary<string, object> DeviceConfiguration
        {
            get
            {
                if (_deviceConfiguration == null)
                {
                    _deviceConfiguration = new Dictionary<string, object>()
                    {
                        { "DESCRIPTION", Name },
                        { "IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
                        { "CHANNEL_COUNT", 1 },
                        { "CHANNEL_DESCRIPTIONS", new string[] { "DIAG" } },
                        { "USB_VID", USB_VID.EVVEZO },
                        { "USB_PID", USB_PID.FLAGSHIP_TX_APP },
                        { "USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
                        { "USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT }
                    };
                }
                return _deviceConfiguration;
            }
        }

        /// <summary>
        /// Builds a new one-element list on each read, but every list holds the same cached
        /// dictionary.
        /// </summary>
        public override List<Dictionary<string, object>> IODeviceConfigurations => new List<Dictionary<string, object>>()
        {
            DeviceConfiguration
        };

        #endregion // END PROPERTIES
    }
}
