using Windows.Devices.Enumeration;
using RENNONOR.Core;

namespace RENNONOR.Platform.WinRT.DependencyService.Platform
{
    public abstract partial class USBDeviceManager
    {
        /// <summary>
        /// Starts the HID watcher of the last HID configuration registered, with the attach and
        /// detach handlers on it (each once). Windows raises Added for a device plugged in after the
        /// first enumeration only while Updated is handled too.
        /// </summary>
        private void StartHIDWatchter()
        {
            if (HidDeviceWatcher == null)
            {
                Logger.W("No HID configuration registered; nothing to watch.");
                return;
            }

            HidDeviceWatcher.Added -= OnDeviceHIDAttached;
            HidDeviceWatcher.Added += OnDeviceHIDAttached;
            HidDeviceWatcher.Removed -= OnDeviceDetached;
            HidDeviceWatcher.Removed += OnDeviceDetached;
            HidDeviceWatcher.Updated -= OnDeviceHIDUpdated;
            HidDeviceWatcher.Updated += OnDeviceHIDUpdated;
            HidDeviceWatcher.Start();
        }

        private void OnDeviceHIDUpdated(DeviceWatcher sender, DeviceInformationUpdate deviceInformationUpdate)
        {
            Logger.T(deviceInformationUpdate?.Id ?? string.Empty);
        }
    }
}
