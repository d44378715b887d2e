/*
 * Describes the Halo P TX bootloader, which can appear under two USB product IDs, one for PS mode
 * and one for PC mode. The two lazily cached configuration dictionaries differ only in
 * DESCRIPTION, USB_PID and their generated identifier. Both are offered through
 * IODeviceConfigurations, and Name reports which one the connected device matched by comparing its
 * configuration against the cached instances.
 */
using RENNONOR.Core.Platform;
using System;
using System.Collections.Generic;

namespace RENNONOR.Core.Products.Halo.Endpoints.HaloP
{
    public class HaloPTXBootloaderEndpoint : RENNONOR.Core.Products.Endpoints.BootloaderEndpoint
    {
        // Define constants for PS/PC and Generic names.
        private const string PS_NAME = "Halo P TX Bootloader <PS mode>";
        private const string PC_NAME = "Halo P TX Bootloader <PC mode>";
        private const string GENERIC_NAME = "Halo P TX Bootloader";
        
        /// <summary>
        /// Each cache is filled on first access and kept for the endpoint's lifetime. Its
        /// IDENTIFIER_UUID_STR is therefore created once, and the same dictionary object is handed
        /// out every time.
        /// </summary>
        private Dictionary<string, object> _psIODeviceConfiguration;
        private Dictionary<string, object> _pcIODeviceConfiguration;

        /// <summary>
        /// PS-mode configuration; apart from DESCRIPTION, USB_PID and the identifier it matches the
        /// PC one, including ALLOWS_DUPLICATES set to false.
        /// </summary>
        private Dictionary<string, object> PSIOIDeviceConfiguration
        {
            get
            {
                if (null == _psIODeviceConfiguration)
                {
                    _psIODeviceConfiguration = new Dictionary<string, object>
                    {
                        { "DESCRIPTION", PS_NAME },
                        { "IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
                        { "CHANNEL_COUNT", 1 },
                        { "CHANNEL_DESCRIPTIONS", new string[] { "DIAG" } },
                        { "ALLOWS_DUPLICATES", false },
                        { "USB_VID", USB_VID.SELRIMEX },
                        { "USB_PID", USB_PID.HALOP_TX_PS_BOOTLOADER },
                        { "USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
                        { "USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT },
                        { "HID_USAGE_PAGE", (ushort)0xFF00 },
                        { "HID_USAGE_ID", (ushort)0x0001 }
                    };
                }
                return _psIODeviceConfiguration;
            }            
        }

        private Dictionary<string, object> PCIODeviceConfiguration
        {
            get
            {
                if (null == _pcIODeviceConfiguration)
                {
                    _pcIODeviceConfiguration = new Dictionary<string, object>
                    {
                        { "DESCRIPTION", PC_NAME },
                        { "IDENTIFIER_UUID_STR", Guid.NewGuid().ToString() },
                        { "CHANNEL_COUNT", 1 },
                        { "CHANNEL_DESCRIPTIONS", new string[] { "DIAG" } },
                        { "ALLOWS_DUPLICATES", false },
                        { "USB_VID", USB_VID.SELRIMEX },
                        { "USB_PID", USB_PID.HALOP_TX_PC_BOOTLOADER },
                        { "USB_INTERFACE_INDEX", USB_INTERFACE_INDEX.NONE },
                        { "USB_LOGICAL_TRANSPORT_TYPE", LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT },
                        { "HID_USAGE_PAGE", (ushort)0xFF00 },
                        { "HID_USAGE_ID", (ushort)0x0001 }
                    };
                }
                return _pcIODeviceConfiguration;
            }
        }

        public override int IOMessageDefaultResponseTimeout => 1500;

        public override string Name
        {
            get
            {
                // With no connected device, or with one that matches neither configuration, Name
                // falls back to the generic bootloader name.
                if (null != ConnectedDevice)
                {
                    // These == checks compare dictionary references, not contents, so a match
                    // needs ConnectedDevice.Configuration to be the very object cached here; a
                    // copy with equal entries falls through to the generic name.
                    if (ConnectedDevice.Configuration == PSIOIDeviceConfiguration)
                    {
                        return PS_NAME;
                    }

                    if (ConnectedDevice.Configuration == PCIODeviceConfiguration)
                    {
                        return PC_NAME;
                    }
                }
                return GENERIC_NAME;
            }
        }

        public override List<Dictionary<string, object>> IODeviceConfigurations
        {
            get
            {
                // Builds a new two-element list on each call, PS first and then PC, and it holds
                // the same cached dictionaries every time.
                return new List<Dictionary<string, object>> 
                { 
                    PSIOIDeviceConfiguration, 
                    PCIODeviceConfiguration 
                };
            }
        }
    }
}
