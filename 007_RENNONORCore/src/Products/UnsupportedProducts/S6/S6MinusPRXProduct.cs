using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.S6
{
    /// <summary>
    /// Product stub for an unsupported device (S6Minus P RX). It logs that and exposes an endpoint for
    /// reaching the device.
    /// </summary>
    public class S6MinusPRXProduct : UnsupportedProduct
    {
        public override USB_PID ProductIdentifier => USB_PID.S6Minus_P_RX;

        public S6MinusPRXProduct()
        {
            Logger.T("Not supported!");
            ApplicationEndpoint = new Endpoints.S6MinusPRXApplicationEndpoint();
            // Handlers are registered only after the endpoint is assigned, so they bind to this
            // device's endpoint.
            RegisterEndpointActionHandlers();
        }
    }
}
