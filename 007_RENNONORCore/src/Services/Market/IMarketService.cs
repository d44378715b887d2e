/*
 * Platform service that opens the app market.
 */
namespace RENNONOR.Core.Services.Market
{
    public interface IMarketService
    {
        void OpenMarket();
    }
}
