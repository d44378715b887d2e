using RENNONOR.Core.Services.Device;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.Services.CSDevice
{
    /// <summary>
    /// Core's IDevice on the desktop: the internet check is the host's IInternetAvailability (005
    /// InternetAvailabilityManager); a desktop app never runs on an emulator.
    /// </summary>
    public class DeviceManager : IDevice
    {
        public bool IsEmulator()
        {
            return false;
        }

        public bool IsInternetEnabled()
        {
            return DependencyService.Get<IInternetAvailability>().IsIntenetAvailable();
        }
    }
}
