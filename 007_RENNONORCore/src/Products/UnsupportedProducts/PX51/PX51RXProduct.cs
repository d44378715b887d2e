using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.PX51
{
    /// <summary>
    /// Product stub for an unsupported device (PX51 RX). It logs that and exposes an endpoint for
    /// reaching the device.
    /// </summary>
    public class PX51RXProduct : UnsupportedProduct
    {
        public override USB_PID ProductIdentifier => USB_PID.PX51_RX;

        public PX51RXProduct()
        {
            Logger.T("Not supported!");
            ApplicationEndpoint = new Endpoints.PX51RXApplicationEndpoint();
            // Handlers are registered only after the endpoint is assigned, so they bind to this
            // device's endpoint.
            RegisterEndpointActionHandlers();
        }
    }
}
