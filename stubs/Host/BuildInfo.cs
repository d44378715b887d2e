// Stand-in for the host's IBuildInfo (Android reads the installed package, Windows the executable): the
// version and build the host named the app with (EssentialsHost.SetApp), as VersionTracking sees them.
using RENNONOR.Core.Platform;
using Xamarin.Essentials;

namespace RENNONOR.Host.Platform
{
    public sealed class BuildInfo : IBuildInfo
    {
        public string VersionString => VersionTracking.CurrentVersion;

        public string BuildString => VersionTracking.CurrentBuild;
    }
}
