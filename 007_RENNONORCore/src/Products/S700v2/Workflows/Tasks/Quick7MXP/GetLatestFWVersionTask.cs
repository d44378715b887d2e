/*
 * For Quik7 MXP black and blue products, the firmware lookup uses the product's current
 * ProductIdentifier, which the running-version task sets from the detected hardware. Other
 * products use the base lookup.
 */
using RENNONOR.Core.Products.S700v2.Quick7MXP;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.S700v2.Workflows.Tasks.Quick7MXP {
    public class GetLatestFWVersionTask : Products.Workflows.Tasks.GetLatestFWVersionTask {

        protected override USB_PID PIDForProduct(Product product) {
            switch (product) {
                case Quik7MXPRXBlackProduct quik7MPPPRXBlackProduct: return quik7MPPPRXBlackProduct.ProductIdentifier;
                case Quik7MXPRXBlueProduct quik7MPPPRXBlueProduct: return quik7MPPPRXBlueProduct.ProductIdentifier;
            }
            return base.PIDForProduct(product);
        }

    }
}
