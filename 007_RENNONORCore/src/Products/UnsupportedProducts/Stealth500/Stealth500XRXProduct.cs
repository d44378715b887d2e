/*
 * Joins the unsupported-product base to its own endpoint and USB product id, writing "Not
 * supported!" through Logger.T each time an instance is built.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.UnsupportedProducts.Stealth500.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.Stealth500
{
    public class Stealth500XRXProduct : UnsupportedProduct
    {
        #region CONSTRUCTOR

        public Stealth500XRXProduct() : base()
        {
            Logger.T("Not supported!");

            // Assigned before RegisterEndpointActionHandlers, because the base's Endpoints list
            // captures ApplicationEndpoint on its first read and is never refreshed.
            ApplicationEndpoint = new Stealth500XRXApplicationEndpoint();

            RegisterEndpointActionHandlers();
        }

        #endregion

        #region VISIBLE
        
        #region PROPERTIES
        
        #region PUBLIC PROPERTIES

        #region OVERRIDE

        public override USB_PID ProductIdentifier => USB_PID.STEALTH_500_X_RX;

        #endregion

        #endregion

        #endregion

        #endregion
    }
}
