// Stand-in for Xamarin.Essentials.DeviceInfo (the served netstandard build throws): the machine the
// headless host runs on, a physical device.
using System;

namespace Xamarin.Essentials
{
    public enum DeviceType
    {
        Unknown = 0,
        Physical = 1,
        Virtual = 2
    }

    public static class DeviceInfo
    {
        public static string Name => Environment.MachineName;

        public static Version Version => Environment.OSVersion.Version;

        public static DeviceType DeviceType => DeviceType.Physical;
    }
}
