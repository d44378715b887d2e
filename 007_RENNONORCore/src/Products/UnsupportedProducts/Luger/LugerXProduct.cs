using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.Luger
{
    /// <summary>
    /// Product stub for an unsupported device (LugerX). It logs that and exposes an endpoint for
    /// reaching the device.
    /// </summary>
    public class LugerXProduct : UnsupportedProduct
    {
        public override USB_PID ProductIdentifier => USB_PID.LUGERX;

        public LugerXProduct()
        {
            Logger.T("Not supported!");
            ApplicationEndpoint = new Endpoints.LugerXApplicationEndpoint();
            // Handlers are registered only after the endpoint is assigned, so they bind to this
            // device's endpoint.
            RegisterEndpointActionHandlers();
        }
    }
}
