/*
 * Opens the platform's in-app review prompt or its store page through the Plugin.StoreReview
 * cross-platform API. Each request is dispatched onto the main UI thread, and failures are logged
 * instead of thrown.
 */
using RENNONOR.Core;
using Xamarin.Essentials;

namespace RENNONOR.Presentation.Mobile.Services.StoreReview
{
    public class StoreReviewManager : IStoreReviewManager
    {
        public void ShowInAppReviewDialog(bool testMode = false)
        {
            try
            {
                // Show in-app review dialog
                if (Plugin.StoreReview.CrossStoreReview.IsSupported)
                {
                    // The review request runs later on the main thread, so the surrounding try
                    // covers only the support check and the dispatch.
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                        await Plugin.StoreReview.CrossStoreReview.Current.RequestReview(testMode));
                }
            }
            catch (System.Exception e)
            {
                Logger.E(e.Message);
            }
        }

        public void ShowStoreReviewPage(string androidAppName, string iosAppName)
        {
            try
            {
                var appName = string.Empty;

                // Redirect to Store page by platform
                switch (Xamarin.Forms.Device.RuntimePlatform)
                {
                    case Xamarin.Forms.Device.Android:
                        appName = androidAppName;
                        break;
                    case Xamarin.Forms.Device.iOS:
                        appName = iosAppName;
                        break;
                    default:
                        break;
                }

                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    Plugin.StoreReview.CrossStoreReview.Current.OpenStoreReviewPage(appName);
                });
            }
            catch (System.Exception e)
            {
                Logger.E(e.Message);
            }
        }
    }
}
