/*
 * Answers two device queries from Xamarin.Essentials: whether the app runs on a virtual device,
 * and whether the current network access reaches the internet.
 */
using RENNONOR.Core.Services.Device;
using Xamarin.Essentials;

namespace RENNONOR.Presentation.Mobile.Services.Device
{
    public class DeviceManager : IDevice
    {
        public DeviceManager()
        {
        }

        public bool IsEmulator()
        {
            return DeviceInfo.DeviceType == DeviceType.Virtual;
        }

        public bool IsInternetEnabled()
        {
            return Connectivity.NetworkAccess == NetworkAccess.Internet;
        }
    }
}
