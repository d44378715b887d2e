using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Workflows.InputOutputs
{
    /// <summary>
    /// Result of applying a product setting.
    /// </summary>
    public class ApplySettingWorkflowOutput : WorkflowOutput
    {
        /// <summary>
        /// The product on which the setting was applied.
        /// </summary>
        public Product Product { get; set; }
        /// <summary>
        /// The setting requested by the user to be applied.
        /// </summary>
        public ProductSetting AppliedSetting { get; set; }
        /// <summary>
        /// The setting subsequently read back from the device.
        /// </summary>
        public ProductSetting ReadbackSetting { get; set; }

        /// <summary>
        /// Holds both the requested and read-back settings, so callers can compare them to see
        /// whether the device accepted the change.
        /// </summary>
        public ApplySettingWorkflowOutput(Product product, ProductSetting appliedSetting, ProductSetting readbackSetting)
        {
            Product = product;
            AppliedSetting = appliedSetting;
            ReadbackSetting = readbackSetting;
        }

        /// <summary>
        /// Throws if Product is null; null settings print as empty text.
        /// </summary>
        public override string ToString() => $"<{GetType().Name}>: Product: {Product.ToString()}, AppliedSetting: {AppliedSetting}, ReadbackSetting: {ReadbackSetting}";
    }
}
