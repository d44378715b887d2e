/*
 * Describes the host. The platform is fixed as WPF. HardwareDescription is "Manufacturer Model" of
 * the first WMI Win32_ComputerSystem instance, or "Unknown" when there is none. NumericVersion
 * returns the descriptive OS version string and VersionDescription the dotted version numbers.
 */
using System;
using System.Management;
using RENNONOR.Core;
using RENNONOR.Core.Platform;

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.WPF.Platform.PlatformInfo))]

namespace RENNONOR.App.WPF.Platform
{
    public class PlatformInfo : IPlatformInfo
    {
        public NATIVE_PLATFORM Platform { get => NATIVE_PLATFORM.WPF; }
        
        public string HardwareDescription
        {
            get
            {
                ManagementClass mc = new ManagementClass("Win32_ComputerSystem");
                if (mc.GetInstances().Count > 0)
                {
                    foreach (ManagementObject mo in mc.GetInstances())
                    {
                        // Returns from inside the loop, so only the first instance is used.
                        return $"{mo["Manufacturer"]} {mo["Model"]}";
                    }
                }
                return "Unknown";
            }
        }

        public string NumericVersion => Environment.OSVersion.VersionString;
        public string VersionDescription => Environment.OSVersion.Version.ToString();
    }
}
