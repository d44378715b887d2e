using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.Jaguar
{
    /// <summary>
    /// Product stub for an unsupported device (Jaguar TX). It logs that and exposes an endpoint for
    /// reaching the device.
    /// </summary>
    public class JaguarTXProduct : UnsupportedProduct
    {
        public override USB_PID ProductIdentifier => USB_PID.JAGUAR_TX;

        public JaguarTXProduct()
        {
            Logger.T("Not supported!");
            ApplicationEndpoint = new Endpoints.JaguarTXApplicationEndpoint();
            // Handlers are registered only after the endpoint is assigned, so they bind to this
            // device's endpoint.
            RegisterEndpointActionHandlers();
        }
    }
}
