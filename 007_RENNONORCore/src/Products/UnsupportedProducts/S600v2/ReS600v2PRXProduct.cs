/*
 * Binds USB PID RES600v2P_RX_APP to its application endpoint, whose configuration carries the same
 * PID; the constructor calls Logger.T, sets ApplicationEndpoint, then
 * RegisterEndpointActionHandlers.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.S600v2
{
    public class ReS600v2PRXProduct : UnsupportedProduct
    {
        public override USB_PID ProductIdentifier => USB_PID.RES600v2P_RX_APP;

        public ReS600v2PRXProduct()
        {
            Logger.T("Not supported!");
            ApplicationEndpoint = new Endpoints.ReS600v2PRXApplicationEndpoint();
            RegisterEndpointActionHandlers();
        }
    }
}
