/*
 * Holds the product an unload acted on; the constructor assigns it, and ToString prints it after
 * the bracketed type name.
 */
namespace RENNONOR.Core.Products.Workflows.InputOutputs
{
    /// <summary>
    /// Result of unloading a product.
    /// </summary>
    public class UnloadProductWorkflowOutput : WorkflowOutput
    {
        public Product Product { get; set; }

        public UnloadProductWorkflowOutput(Product product)
        {
            Product = product;
        }

        public override string ToString() => $"[{GetType().Name}]: Product: {Product.ToString()}";

    }
}
