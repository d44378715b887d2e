using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Workflows.InputOutputs
{
    /// <summary>
    /// Fed as input to a product's ApplySettingWorkflow, it specifies the product and setting upon which to operate.
    /// </summary>
    public class ApplySettingWorkflowInput : WorkflowInput
    {
        public Product Product { get; set; }
        public ProductSetting Setting { get; set; }

        /// <summary>
        /// Neither argument is checked for null.
        /// </summary>
        public ApplySettingWorkflowInput(Product product, ProductSetting setting)
        {
            Product = product;
            Setting = setting;
        }

        /// <summary>
        /// Throws if Product is null; a null Setting prints as empty text.
        /// </summary>
        public override string ToString() => $"<{GetType().Name}>: Product: {Product.ToString()}, Setting: {Setting}";
    }
}
