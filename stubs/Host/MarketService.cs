// Stand-in for 004's MarketService (over 008's MarketServiceBase): opens the app's store listing. There is
// no store app here, so the listing's address is opened as the platform opens any address (FormsHost
// records it).
using System;
using RENNONOR.Core.Services.Market;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace RENNONOR.Host.Platform
{
    public sealed class MarketService : IMarketService
    {
        public void OpenMarket() =>
            Device.OpenUri(new Uri($"https://play.google.com/store/apps/details?id={AppInfo.PackageName}"));
    }
}
