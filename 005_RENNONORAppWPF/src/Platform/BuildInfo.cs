using System;
using System.Reflection;
using RENNONOR.Core.Platform;

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.WPF.Platform.BuildInfo))]

namespace RENNONOR.App.WPF.Platform
{
    public class BuildInfo : IBuildInfo
    {
        public string VersionString => GetVersion();

        public string BuildString => GetBuildString();
            
        private string GetVersion()
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            return $"{version.Major}.{version.Minor}.{version.Build}";
        }

        private string GetBuildString()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.Revision.ToString();
        }
    }
}
