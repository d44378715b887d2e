/*
 * Builds the Elite_800_X_TX as an UnsupportedProduct, passing a not-supported message to Logger.T
 * first.
 */
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.UnsupportedProducts.Elite800.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.Elite800
{
    public class Elite800XTXProduct : UnsupportedProduct
    {
        public override USB_PID ProductIdentifier { get { return USB_PID.Elite_800_X_TX; } }
        public Elite800XTXProduct()
        {
            Logger.T("Not supported!");

            // The endpoint is assigned before the handlers are registered.
            ApplicationEndpoint = new Elite800XTXApplicationEndpoint();
            RegisterEndpointActionHandlers();
        }
    }
}
