// Stand-in for Xamarin.Essentials.VersionTracking (the served netstandard build throws). The versions and
// builds this app has run as are kept in the stand-in Preferences file (their own section), and the current
// ones come from AppInfo, so "first launch" holds across runs of the headless host as it does on a phone.
using System.Collections.Generic;
using System.Linq;

namespace Xamarin.Essentials
{
    public static class VersionTracking
    {
        const string SharedName = "versiontracking";
        const string VersionsKey = "VersionTracking.Versions";
        const string BuildsKey = "VersionTracking.Builds";

        static readonly object _lock = new object();
        static bool _tracked;
        static bool _isFirstLaunchEver;
        static bool _isFirstLaunchForCurrentVersion;
        static bool _isFirstLaunchForCurrentBuild;

        public static void Track()
        {
            lock (_lock)
                if (!_tracked)
                    InitVersionTracking();
        }

        public static bool IsFirstLaunchEver
        {
            get { Track(); return _isFirstLaunchEver; }
        }

        public static string CurrentVersion => AppInfo.VersionString;

        public static string CurrentBuild => AppInfo.BuildString;

        public static bool IsFirstLaunchForVersion(string version)
        {
            Track();
            return CurrentVersion == version && _isFirstLaunchForCurrentVersion;
        }

        public static bool IsFirstLaunchForBuild(string build)
        {
            Track();
            return CurrentBuild == build && _isFirstLaunchForCurrentBuild;
        }

        // Reads the history and adds the current version and build to it (what a start of the app does).
        internal static void InitVersionTracking()
        {
            lock (_lock)
            {
                _isFirstLaunchEver = !Preferences.ContainsKey(VersionsKey, SharedName) || !Preferences.ContainsKey(BuildsKey, SharedName);
                var versions = ReadHistory(VersionsKey);
                var builds = ReadHistory(BuildsKey);
                _isFirstLaunchForCurrentVersion = !versions.Contains(CurrentVersion);
                _isFirstLaunchForCurrentBuild = !builds.Contains(CurrentBuild);
                if (_isFirstLaunchForCurrentVersion)
                    versions.Add(CurrentVersion);
                if (_isFirstLaunchForCurrentBuild)
                    builds.Add(CurrentBuild);
                Preferences.Set(VersionsKey, string.Join("|", versions), SharedName);
                Preferences.Set(BuildsKey, string.Join("|", builds), SharedName);
                _tracked = true;
            }
        }

        static List<string> ReadHistory(string key) =>
            (Preferences.Get(key, null, SharedName) ?? string.Empty).Split('|').Where(v => v.Length > 0).ToList();
    }
}
