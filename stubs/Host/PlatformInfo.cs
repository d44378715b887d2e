// Stand-in for the host's IPlatformInfo: the platform the app's host reports (ANDROID for the mobile
// apps, WPF for the desktop one), described with this machine's operating system and hardware.
using System;
using System.Runtime.InteropServices;
using RENNONOR.Core.Platform;

namespace RENNONOR.Host.Platform
{
    public sealed class PlatformInfo : IPlatformInfo
    {
        public PlatformInfo(NATIVE_PLATFORM platform)
        {
            Platform = platform;
        }

        public NATIVE_PLATFORM Platform { get; }

        public string NumericVersion => Environment.OSVersion.Version.ToString();

        public string VersionDescription => RuntimeInformation.OSDescription;

        public string HardwareDescription => $"{Environment.MachineName} ({RuntimeInformation.OSArchitecture})";
    }
}
