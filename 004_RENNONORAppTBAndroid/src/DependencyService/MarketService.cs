/*
 * Opens this app's store listing through the shared Android market base class.
 */
using Android.App;
using Android.Content;
using Android.Net;
using RENNONOR.Core.Services.Market;
using RENNONOR.App.Platform.Android.DependencyService;

namespace RENNONOR.App.TB.Android.DependencyService
{
    public class MarketService : MarketServiceBase, IMarketService
    {
        private const string APP_NAME = "com.example.e800app";
        private const string APP_URL = "https://play.google.com/store/apps/details?id=com.example.e800app";

        public void OpenMarket()
        {
            // Hands the base routine both the package id and the Play Store page URL built from
            // that same id.
            base.OpenMarket(APP_NAME, APP_URL);
        }
    }
}
