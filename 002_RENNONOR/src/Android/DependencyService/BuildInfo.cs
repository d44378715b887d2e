/*
 * Reports the installed package's version name and build code. The package info is looked up once,
 * at construction, from the application context.
 */
using Android.App;
using Android.Content.PM;
using RENNONOR.Platform;

namespace RENNONOR.Android.DependencyService
{
    public class BuildInfo : IBuildInfo
    {
        private PackageInfo _appInfo;

        public BuildInfo()
		{
			var context = global::Android.App.Application.Context;
			_appInfo = context.PackageManager.GetPackageInfo(context.PackageName, 0);
		}

        public string VersionString
		{
			get { return _appInfo.VersionName; }
		}

		[System.Obsolete]
		public string BuildString
		{
			get {
				// On SDK 28 and lower the int VersionCode is used; newer levels read
				// LongVersionCode narrowed to int.
				if ((int)global::Android.OS.Build.VERSION.SdkInt <= 28)
					return _appInfo.VersionCode.ToString();

				return ((int)_appInfo.LongVersionCode).ToString(); }
		}
	}
}
