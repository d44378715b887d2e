/*
 * Joins the unsupported-product base to its own endpoint and USB product id, writing "Not
 * supported!" through Logger.T each time an instance is built.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.UnsupportedProducts.Stealth520.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.Stealth520
{
    public class Stealth520RXProduct : UnsupportedProduct
    {
        #region CONSTRUCTOR

        public Stealth520RXProduct() : base()
        {
            Logger.T("Not supported!");

            // Assigned before RegisterEndpointActionHandlers, because the base's Endpoints list
            // captures ApplicationEndpoint on its first read and is never refreshed.
            ApplicationEndpoint = new Stealth520RXApplicationEndpoint();

            RegisterEndpointActionHandlers();
        }

        #endregion

        #region VISIBLE
        
        #region PROPERTIES
        
        #region PUBLIC PROPERTIES

        #region OVERRIDE

        public override USB_PID ProductIdentifier => USB_PID.STEALTH_520_RX;

        #endregion

        #endregion

        #endregion

        #endregion
    }
}
