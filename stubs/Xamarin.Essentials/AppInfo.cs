// Stand-in for Xamarin.Essentials.AppInfo (the served netstandard build throws). The headless host says
// which app it runs (package name, version, build) through SetCurrent; until then the entry assembly's
// name and version stand for them.
using System.Reflection;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        static string _packageName;
        static string _versionString;
        static string _buildString;

        public static string PackageName => _packageName ?? EntryAssembly.GetName().Name;

        internal static string VersionString => _versionString ?? EntryAssembly.GetName().Version.ToString(3);

        internal static string BuildString => _buildString ?? EntryAssembly.GetName().Version.Revision.ToString();

        internal static void SetCurrent(string packageName, string versionString, string buildString)
        {
            _packageName = packageName;
            _versionString = versionString;
            _buildString = buildString;
        }

        static Assembly EntryAssembly => Assembly.GetEntryAssembly() ?? typeof(AppInfo).Assembly;
    }
}
