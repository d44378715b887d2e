/*
 * Event data for a device change in one of two forms: an action with the affected USB device, or
 * an attach report that carries vendor and product ids and no device.
 */
using System;

namespace RENNONOR.Platform.WinRT.DependencyService.Platform
{
    public class DeviceChangedEventArgs : EventArgs
    {
        public DeviceChangedAction Action { get; private set; }

        public USBDevice Device { get; private set; }

        public int SupportedVendorId { get; private set; }

        public int NotSupportedProductId { get; private set; }

        public DeviceChangedEventArgs(DeviceChangedAction action, USBDevice device)
        {
            Device = device;
            Action = action;
        }

        /// <summary>
        /// attached selects SupportedDeviceAttached or UnSupportedDeviceAttached; the other
        /// constructor leaves both id properties at 0.
        /// </summary>
        public DeviceChangedEventArgs(bool attached, int supportedVendorId, int notSupportedProductId)
        {
            SupportedVendorId = supportedVendorId;
            NotSupportedProductId = notSupportedProductId;
            Action = attached ? DeviceChangedAction.SupportedDeviceAttached : DeviceChangedAction.UnSupportedDeviceAttached;
            Device = null;
        }
    }
}
