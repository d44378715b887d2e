/*
 * Joins the unsupported-product base to its own endpoint and USB product id, writing "Not
 * supported!" through Logger.T each time an instance is built.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.UnsupportedProducts.Z300.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts.Z300
{
    public class Z300TXProduct : UnsupportedProduct
    {
        #region CONSTRUCTOR

        public Z300TXProduct() : base()
        {
            Logger.T("Not supported!");

            // Assigned before RegisterEndpointActionHandlers, because the base's Endpoints list
            // captures ApplicationEndpoint on its first read and is never refreshed.
            ApplicationEndpoint = new Z300TXApplicationEndpoint();

            RegisterEndpointActionHandlers();
        }

        #endregion

        #region VISIBLE
        
        #region PROPERTIES
        
        #region PUBLIC PROPERTIES

        #region OVERRIDE

        public override USB_PID ProductIdentifier => USB_PID.Z300_TX;

        #endregion

        #endregion

        #endregion

        #endregion
    }
}
