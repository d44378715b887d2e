/*
 * Reports QUICK7X as the product identifier; the constructor calls Logger.T, assigns a new
 * ApplicationEndpoint, then calls RegisterEndpointActionHandlers once that endpoint is set.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.Quick7
{
    public class Quick7XProduct : UnsupportedProduct
    {

        public override USB_PID ProductIdentifier => USB_PID.QUICK7X;

        public Quick7XProduct()
        {
            Logger.T("Not supported!");
            ApplicationEndpoint = new Endpoints.Quick7XApplicationEndpoint();
            RegisterEndpointActionHandlers();
        }
    }
}
