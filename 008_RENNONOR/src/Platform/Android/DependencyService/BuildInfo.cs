/*
 * Reports the app's version name and build number from the package info that Android returns for
 * the app's own package; the lookup runs once in the constructor and the result is reused.
 */
using System;

using Xamarin.Forms;

using RENNONOR.Core.Platform;

using Android.App;
using Android.Content;
using Android.Content.PM;

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.Platform.Android.DependencyService.BuildInfo))]
namespace RENNONOR.Platform.Android.DependencyService
{
    public class BuildInfo : IBuildInfo
    {
        private PackageInfo _appInfo;

		public BuildInfo()
        {
            Context context = global::Android.App.Application.Context;
            _appInfo = context.PackageManager.GetPackageInfo(context.PackageName, 0);
        }

        public string VersionString => _appInfo.VersionName;

		/// <summary>
		/// On Android Q and later the build number comes from LongVersionCode, cast to int before
		/// formatting; on older releases it comes from VersionCode.
		/// </summary>
		[Obsolete]
		public string BuildString => global::Android.OS.Build.VERSION.SdkInt < global::Android.OS.BuildVersionCodes.Q ? _appInfo.VersionCode.ToString() : ((int)_appInfo.LongVersionCode).ToString();
	}
}
