/*
 * Opens an installed app by package name, or a store page when the app can't be launched.
 */
using System;
using Android.Content;
using Android.Media;
using Xamarin.Essentials;
using RENNONOR.Core;

namespace RENNONOR.App.Platform.Android.DependencyService
{
    public class MarketServiceBase
    {
        public void OpenMarket(string appName, string storeURL)
        {
            Intent intent = null;

            try
            {
                // GetLaunchIntentForPackage gives null when the package has no launch entry, so
                // intent stays null. Any exception is logged, and either way the method falls
                // through to the store link.
                intent = Xamarin.Essentials.Platform.CurrentActivity.PackageManager.GetLaunchIntentForPackage(appName);
                intent.AddFlags(ActivityFlags.NewTask);
            }
            catch (Exception ex)
            {
                Logger.E(ex.ToString());
            }
            // When the app is installed the method starts the launch intent and returns.
            if (intent != null)
            {
                Xamarin.Essentials.Platform.CurrentActivity.StartActivity(intent);
                return;
            }

            // The store link opens through a view intent on the current activity.
            intent = new Intent(Intent.ActionView);
            intent.SetData(global::Android.Net.Uri.Parse(storeURL));
            Xamarin.Essentials.Platform.CurrentActivity.StartActivity(intent);
        }
    }
}
