// Stand-in for 005's InternetAvailabilityManager (wininet's connected state): the Essentials stand-in's
// network access, Internet unless the host or a test says otherwise.
using RENNONOR.Presentation.Desktop.Services.CSDevice;
using Xamarin.Essentials;

namespace RENNONOR.Host.Platform
{
    public sealed class InternetAvailability : IInternetAvailability
    {
        public bool IsIntenetAvailable() => Connectivity.NetworkAccess == NetworkAccess.Internet;
    }
}
