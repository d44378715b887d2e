/*
 * Reports QUIK7MXP_RX_BLUE_APP as the product identifier; the constructor calls Logger.T, creates
 * and assigns a new ApplicationEndpoint, then calls RegisterEndpointActionHandlers after that
 * assignment.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.Quick7
{
    public class Quick7MXPRXBlueProduct : UnsupportedProduct
    {
        public override USB_PID ProductIdentifier => USB_PID.QUIK7MXP_RX_BLUE_APP;

        public Quick7MXPRXBlueProduct()
        {
            Logger.T("Not supported!");
            ApplicationEndpoint = new Endpoints.Quick7MXPRXBlueApplicationEndpoint();
            RegisterEndpointActionHandlers();
        }
    }
}
