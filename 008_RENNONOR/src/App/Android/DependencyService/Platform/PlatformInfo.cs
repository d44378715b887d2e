[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.app.Android.DependencyService.Platform.PlatformInfo))]
namespace RENNONOR.app.Android.DependencyService.Platform
{
    public class PlatformInfo : RENNONOR.Core.Platform.IPlatformInfo
    {
        /// <summary>
        /// This implementation always reports ANDROID, whatever the device.
        /// </summary>
        public RENNONOR.Core.Platform.NATIVE_PLATFORM Platform { get { return RENNONOR.Core.Platform.NATIVE_PLATFORM.ANDROID; } }
        /// <summary>
        /// Description of the version of the OS
        /// </summary>
        public string VersionDescription {
            get {
                var rls = global::Android.OS.Build.VERSION.Release;
                var inc = global::Android.OS.Build.VERSION.Incremental;
                var fp = global::Android.OS.Build.Fingerprint;
                // Release alone can be shared by many builds, so the incremental build number and
                // fingerprint are appended to identify the exact system build.
                return $"{rls} (Incrament: {inc}, Fingerprint: {fp})";
            }
        }
        /// <summary>
        /// Description of the hardware context (name/identifier)
        /// </summary>
        public string HardwareDescription {
            get { return Plugin.DeviceInfo.CrossDeviceInfo.Current.Model; }
        }
        /// <summary>
        /// Numeric (version) description of the version of the OS
        /// </summary>
        public string NumericVersion {
            get { return Plugin.DeviceInfo.CrossDeviceInfo.Current.Version; }
        }
    }
}
