/*
 * Binds USB PID S600Gv2P_TX_APP to its application endpoint, whose configuration carries the same
 * PID; the constructor calls Logger.T, assigns ApplicationEndpoint, then calls
 * RegisterEndpointActionHandlers after it.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.S600v2
{
    public class S600Gv2PTXProduct : UnsupportedProduct
    {
        public override USB_PID ProductIdentifier => USB_PID.S600Gv2P_TX_APP;

        public S600Gv2PTXProduct()
        {
            Logger.T("Not supported!");
            ApplicationEndpoint = new RENNONOR.Core.Products.UnsupportedProducts.S600v2.Endpoints.S600Gv2PTXApplicationEndpoint();
            RegisterEndpointActionHandlers();
        }
    }
}
