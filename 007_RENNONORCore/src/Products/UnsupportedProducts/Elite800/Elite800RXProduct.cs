/*
 * Builds an UnsupportedProduct that reports Elite_800_P_RX and uses the P RX endpoint.
 */
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.UnsupportedProducts.Elite800.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.Elite800
{
    public class Elite800RXProduct : UnsupportedProduct
    {
        public override USB_PID ProductIdentifier { get { return USB_PID.Elite_800_P_RX; } }
        public Elite800RXProduct()
        {
            Logger.T("Not supported!");

            // The endpoint is set before RegisterEndpointActionHandlers runs, so it is in place
            // for registration.
            ApplicationEndpoint = new Elite800PRXApplicationEndpoint();
            RegisterEndpointActionHandlers();
        }
    }
}
