using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.Jetta
{
    /// <summary>
    /// Product stub for an unsupported device (Jetta RX). It logs that and exposes an endpoint for
    /// reaching the device.
    /// </summary>
    public class JettaRXProduct : UnsupportedProduct
    {
        public override USB_PID ProductIdentifier => USB_PID.JETTA_RX;

        public JettaRXProduct()
        {
            Logger.T("Not supported!");
            ApplicationEndpoint = new Endpoints.JettaRXApplicationEndpoint();
            // Handlers are registered only after the endpoint is assigned, so they bind to this
            // device's endpoint.
            RegisterEndpointActionHandlers();
        }
    }
}
