/*
 * Binds USB PID QUIK7MPP_TX_APP to its application endpoint, whose configuration holds the same
 * PID; the constructor calls Logger.T, assigns ApplicationEndpoint, then
 * RegisterEndpointActionHandlers.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.Quick7
{
    public class Quick7MPPTXProduct : UnsupportedProduct
    {
        public override USB_PID ProductIdentifier => USB_PID.QUIK7MPP_TX_APP;

        public Quick7MPPTXProduct()
        {
            Logger.T("Not supported!");
            ApplicationEndpoint = new Endpoints.Quick7MPPTXApplicationEndpoint();
            RegisterEndpointActionHandlers();
        }
    }
}
