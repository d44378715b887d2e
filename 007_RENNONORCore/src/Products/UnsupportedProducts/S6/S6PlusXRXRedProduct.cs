using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.S6
{
    /// <summary>
    /// Product stub for an unsupported device (S6Plus X RX Red). It logs that and exposes an endpoint for
    /// reaching the device.
    /// </summary>
    public class S6PlusXRXRedProduct : UnsupportedProduct
    {
        public override USB_PID ProductIdentifier => USB_PID.S6Plus_X_RX_RED;

        public S6PlusXRXRedProduct()
        {
            Logger.T("Not supported!");
            ApplicationEndpoint = new Endpoints.S6PlusXRXRedApplicationEndpoint();
            // Handlers are registered only after the endpoint is assigned, so they bind to this
            // device's endpoint.
            RegisterEndpointActionHandlers();
        }
    }
}
