// Stand-in for Xamarin.Essentials.Connectivity (the served netstandard build throws). This machine reports
// Internet, so the app's network requests go ahead (to the local firmware server the run points at);
// SetNetworkAccess lets the host or a test take the network away, as a phone losing its signal would.
namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Local = 2,
        ConstrainedInternet = 3,
        Internet = 4
    }

    public static class Connectivity
    {
        static volatile NetworkAccess _networkAccess = NetworkAccess.Internet;

        public static NetworkAccess NetworkAccess => _networkAccess;

        internal static void SetNetworkAccess(NetworkAccess access) => _networkAccess = access;
    }
}
