/*
 * Answers platform queries with a fixed Android identity, OS build details from Build, and the
 * device model and version from the device-info plugin.
 */
using System;
using Android.OS;
using Plugin.DeviceInfo;
using RENNONOR.Platform;

namespace RENNONOR.Android.DependencyService
{
	public class PlatformInfo : IPlatformInfo
    {
		public NATIVE_PLATFORM Platform
		{
			get { return NATIVE_PLATFORM.ANDROID; }
		}

		public string VersionDescription
		{
			get 
			{
				var release = Build.VERSION.Release;
				var incrament = Build.VERSION.Incremental;
				var fingerprint = Build.Fingerprint;
					
				// For example, release "10", incremental "123" and fingerprint "abc" give "10
				// (Incrament: 123, Fingerprint: abc)".
				return string.Format("{0} (Incrament: {1}, Fingerprint: {2})", release, incrament, fingerprint);
			}
		}

		public string HardwareDescription
		{
			get 
			{
				return CrossDeviceInfo.Current.Model;
			}
		}

		public string NumericVersion
		{
			get { return CrossDeviceInfo.Current.Version; }
		}
	}
}
