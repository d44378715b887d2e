/*
 * Builds the Boomstick TX as an UnsupportedProduct. It passes a not-supported message to Logger.T,
 * attaches its application endpoint, then registers the endpoint action handlers.
 */
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.UnsupportedProducts.Boomstick.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.Boomstick
{
    public class BoomstickTXProduct : UnsupportedProduct
    {
        public override USB_PID ProductIdentifier { get { return USB_PID.BOOMSTICK_TX; } }
        public BoomstickTXProduct()
        {
            Logger.T("Not supported!");

            // The endpoint is assigned first so that it is already in place when the handlers are
            // registered.
            ApplicationEndpoint = new BoomstickTXApplicationEndpoint();
            RegisterEndpointActionHandlers();
        }
    }
}
