/*
 * Registers the shared WinRT USB device manager with the Xamarin.Forms DependencyService, adding
 * no behavior.
 */
[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.WPF.WinRT.USBDeviceManager))]

namespace RENNONOR.App.WPF.WinRT
{
    public class USBDeviceManager : RENNONOR.Platform.WinRT.DependencyService.Platform.USBDeviceManager
    {
    }
}
