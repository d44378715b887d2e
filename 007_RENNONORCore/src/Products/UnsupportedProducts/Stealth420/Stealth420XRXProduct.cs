using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.Stealth420
{
    /// <summary>
    /// Product stub for an unsupported device (Stealth420 X RX). It logs that and exposes an endpoint for
    /// reaching the device.
    /// </summary>
    public class Stealth420XRXProduct : UnsupportedProduct
    {
        public override USB_PID ProductIdentifier => USB_PID.STEALTH_420_X_RX;

        public Stealth420XRXProduct()
        {
            Logger.T("Not supported!");
            ApplicationEndpoint = new Endpoints.Stealth420XRXApplicationEndpoint();
            // Handlers are registered only after the endpoint is assigned, so they bind to this
            // device's endpoint.
            RegisterEndpointActionHandlers();
        }
    }
}
