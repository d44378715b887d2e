/*
 * Carries the product and the setting to apply into an N-band apply workflow, and prints both for
 * logging. ToString calls Product.ToString(), so Product must be non-null before logging.
 */
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.Halo.Workflows.InputOutputs.NBands
{
    public class ApplyNBandWorkflowInput : WorkflowInput
    {
        #region Properties
        public Product Product { get; set; }
        public ProductSetting Setting { get; set; }
        #endregion

        #region Constructor
        public ApplyNBandWorkflowInput(Product product, ProductSetting setting)
        {
            this.Product = product;
            Setting = setting;
        }
        #endregion

        #region ToString
        public override string ToString()
        {
            return $"<{GetType().Name}>: Product: {Product.ToString()}, Setting: {Setting}";
        }
        #endregion
    }
}
