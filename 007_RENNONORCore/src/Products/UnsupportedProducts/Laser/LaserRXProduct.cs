using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.Laser
{
    /// <summary>
    /// Product stub for an unsupported device (Laser RX). It logs that and exposes an endpoint for
    /// reaching the device.
    /// </summary>
    public class LaserRXProduct : UnsupportedProduct
    {
        public override USB_PID ProductIdentifier => USB_PID.LASER_RX;

        public LaserRXProduct()
        {
            Logger.T("Not supported!");
            ApplicationEndpoint = new Endpoints.LaserRXApplicationEndpoint();
            // Handlers are registered only after the endpoint is assigned, so they bind to this
            // device's endpoint.
            RegisterEndpointActionHandlers();
        }
    }
}
