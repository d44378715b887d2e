using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Workflows.InputOutputs
{
    /// <summary>
    /// Fed as input to a product's RestoreDefaultsWorkflow, it specifies the product on which to complete the
    /// request to restore factory defaults
    /// </summary>
    public class RestoreDefaultsWorkflowInput : WorkflowInput
    {
        public Product Product { get; set; }

        /// <summary>
        /// The product is not checked for null.
        /// </summary>
        public RestoreDefaultsWorkflowInput(Product product)
        {
            Product = product;
        }

        /// <summary>
        /// Prints only the type name.
        /// </summary>
        public override string ToString() => GetType().Name;
    }
}
