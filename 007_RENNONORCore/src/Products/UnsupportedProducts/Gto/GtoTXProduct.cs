/*
 * Builds the Gto TX as an UnsupportedProduct, assigning its application endpoint before
 * registering the endpoint action handlers.
 */
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.UnsupportedProducts.Gto.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.Gto
{
    public class GtoTXProduct : UnsupportedProduct
    {
        public override USB_PID ProductIdentifier { get { return USB_PID.GTO_TX; } }
        public GtoTXProduct()
        {
            Logger.T("Not supported!");

            ApplicationEndpoint = new GtoTXApplicationEndpoint();
            RegisterEndpointActionHandlers();
        }
    }
}
