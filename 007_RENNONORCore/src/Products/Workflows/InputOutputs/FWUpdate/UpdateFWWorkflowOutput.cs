using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Workflows.InputOutputs.FWUpdate
{
    /// <summary>
    /// Result of updating a product to the latest FW.
    /// </summary>
    public class UpdateFWWorkflowOutput : WorkflowOutput
    {
        /// <summary>
        /// The product that was updated.
        /// </summary>
        public Product Product { get; set; }

        /// <summary>
        /// The product is stored as given, with no null check.
        /// </summary>
        public UpdateFWWorkflowOutput(Product product)
        {
            Product = product;
        }

        /// <summary>
        /// Throws if Product is null, unlike the null-tolerant ToString of other outputs.
        /// </summary>
        public override string ToString() => $"<{GetType().Name}>: Product: {Product.ToString()}";
    }
}
