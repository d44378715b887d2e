/*
 * Base for bootloader endpoints that reports exactly one I/O device configuration, taken from a
 * template property each subclass overrides.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Utilities;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Platform;

namespace RENNONOR.Core.Products.Endpoints
{
    public class BootloaderEndpoint : ProductEndpoint
    {
        #region BEGIN PROPERTIES

        /// <summary>
        /// Reading this without an override throws MissingMethodException, which also makes
        /// IODeviceConfigurations throw.
        /// </summary>
        protected virtual Dictionary<string, object> BootloaderIODeviceConfiguration => throw new MissingMethodException("Template method. Override in subclass.");

        public override List<Dictionary<string, object>> IODeviceConfigurations => new List<Dictionary<string, object>>()
        {
            BootloaderIODeviceConfiguration
        };

        #endregion // END PROPERTIES
    }
}
