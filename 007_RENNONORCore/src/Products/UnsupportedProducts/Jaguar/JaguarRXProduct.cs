using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.Jaguar
{
    /// <summary>
    /// Product stub for an unsupported device (Jaguar RX). It logs that and exposes an endpoint for
    /// reaching the device.
    /// </summary>
    public class JaguarRXProduct : UnsupportedProduct
    {
        public override USB_PID ProductIdentifier => USB_PID.JAGUAR_RX;

        public JaguarRXProduct()
        {
            Logger.T("Not supported!");
            ApplicationEndpoint = new Endpoints.JaguarRXApplicationEndpoint();
            // Handlers are registered only after the endpoint is assigned, so they bind to this
            // device's endpoint.
            RegisterEndpointActionHandlers();
        }
    }
}
