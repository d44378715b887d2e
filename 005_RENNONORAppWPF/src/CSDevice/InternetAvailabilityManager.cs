/*
 * Asks the Windows wininet function InternetGetConnectedState whether the machine has an internet
 * connection, and is registered as the Xamarin.Forms dependency service for IInternetAvailability.
 */
#region Usings

using System.Runtime.InteropServices;
using RENNONOR.Presentation.Desktop.Services.CSDevice;

#endregion

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.WPF.CSDevice.InternetAvailabilityManager))]

namespace RENNONOR.App.WPF.CSDevice
{
    public class InternetAvailabilityManager : IInternetAvailability
    {
        #region Methods

        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out int description, int reservedValue);

        public bool IsIntenetAvailable()
        {
            // The connection-type flags are discarded and 0 goes to the reserved parameter, so
            // only the boolean result is used.
            var status = InternetGetConnectedState(out _, 0);

            return status;
        }

        #endregion
    }
}
