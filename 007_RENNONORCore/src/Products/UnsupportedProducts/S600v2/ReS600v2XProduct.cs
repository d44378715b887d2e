/*
 * Binds USB PID RES600v2X to its application endpoint, whose configuration holds the same PID; the
 * constructor calls Logger.T, sets ApplicationEndpoint, then RegisterEndpointActionHandlers.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.S600v2
{
    public class ReS600v2XProduct : UnsupportedProduct
    {
        public override USB_PID ProductIdentifier => USB_PID.RES600v2X;

        public ReS600v2XProduct()
        {
            Logger.T("Not supported!");
            ApplicationEndpoint = new Endpoints.ReS600v2XApplicationEndpoint();
            RegisterEndpointActionHandlers();
        }
    }
}
