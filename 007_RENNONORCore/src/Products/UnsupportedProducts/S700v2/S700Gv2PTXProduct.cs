using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.S700v2
{
    /// <summary>
    /// Product stub for an unsupported device (S700Gv2P TX). It logs that and exposes an endpoint for
    /// reaching the device.
    /// </summary>
    public class S700Gv2PTXProduct : UnsupportedProduct
    {
        public override USB_PID ProductIdentifier => USB_PID.S700Gv2P_TX_APP;

        public S700Gv2PTXProduct()
        {
            Logger.T("Not supported!");
            ApplicationEndpoint = new Endpoints.S700Gv2PTXApplicationEndpoint();
            // Handlers are registered only after the endpoint is assigned, so they bind to this
            // device's endpoint.
            RegisterEndpointActionHandlers();
        }
    }
}
