/*
 * Returns the result of an N-band apply workflow: the product, the setting that was sent and the
 * setting read back afterwards, kept side by side. ToString calls Product.ToString(), so it needs
 * a non-null Product, while either setting may be null and then prints as empty.
 */
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.Halo.Workflows.InputOutputs.NBands
{
    public class ApplyNBandWorkflowOutput : WorkflowOutput
    {
        #region Properties
        public Product Product { get; set; }
        public ProductSetting AppliedSetting { get; set; }
        public ProductSetting ReadbackSetting { get; set; }
        #endregion

        #region Constructor
        public ApplyNBandWorkflowOutput(Product product, ProductSetting appliedSetting, ProductSetting readbackSetting)
        {
            this.Product = product;
            AppliedSetting = appliedSetting;
            ReadbackSetting = readbackSetting;
        }
        #endregion

        #region ToString
        public override string ToString()
        {
            return $"<{GetType().Name}>: Product: {Product.ToString()}, AppliedSetting: {AppliedSetting}, ReadbackSetting: {ReadbackSetting}";
        }
        #endregion
    }
}
