using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.Phantom
{
    /// <summary>
    /// Product stub for an unsupported device (Phantom RX). It logs that and exposes an endpoint for
    /// reaching the device.
    /// </summary>
    public class PhantomRXProduct : UnsupportedProduct
    {
        public override USB_PID ProductIdentifier => USB_PID.Phantom_RX;

        public PhantomRXProduct()
        {
            Logger.T("Not supported!");
            ApplicationEndpoint = new Endpoints.PhantomRXApplicationEndpoint();
            // Handlers are registered only after the endpoint is assigned, so they bind to this
            // device's endpoint.
            RegisterEndpointActionHandlers();
        }
    }
}
