/*
 * Opens a fixed companion app if it is installed; otherwise it opens that app's Play Store page in
 * a browser or store app.
 */
using System;
using Android.Content;
using Android.Net;
using Android.Views;
using Xamarin.Forms;
using RENNONOR.Android.DependencyService;
using RENNONOR.Services.Market;

[assembly: Dependency(typeof(MarketService))]
namespace RENNONOR.Android.DependencyService
{
    public class MarketService : IMarketService
    {
        public void OpenMarket()
        {
            Intent launchIntent = null;
            
            try { 
                // When the package is not installed the lookup yields null, so AddFlags throws,
                // the exception is logged, and launchIntent stays null, which sends control to the
                // store link.
                launchIntent = MainActivity.Instance.PackageManager
                                                     .GetLaunchIntentForPackage("com.selrimex.e800app");
                launchIntent.AddFlags(ActivityFlags.NewTask);
            }
            catch (Exception e) {
                
                Logger.E(e.ToString());
            }

            if(launchIntent != null) {
                MainActivity.Instance.StartActivity(launchIntent);
                return;
            }

            launchIntent = new Intent(Intent.ActionView);
            launchIntent.SetData(global::Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=com.selrimex.e800app"));
            MainActivity.Instance.StartActivity(launchIntent);
        }
    }
}
