// The host's side of the Xamarin.Essentials stand-in: what the phone would know about the app it runs.
using Xamarin.Essentials;

namespace RENNONOR.Host.Platform
{
    public static class EssentialsHost
    {
        // The app's package name (the shared code tells the apps apart by it), version and build, as the
        // phone reads them from the installed package; VersionTracking tracks these.
        public static void SetApp(string packageName, string version, string build) =>
            AppInfo.SetCurrent(packageName, version, build);
    }
}
