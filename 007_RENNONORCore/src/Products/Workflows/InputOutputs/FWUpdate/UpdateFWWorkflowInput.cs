namespace RENNONOR.Core.Products.Workflows.InputOutputs.FWUpdate
{
    /// <summary>
    /// Fed as input to a products UpdateFWWorkflow, which specifies the product on which the FW should be updated.
    /// </summary>
    public class UpdateFWWorkflowInput : WorkflowInput
    {
        public Product Product { get; set; }

        /// <summary>
        /// The product is not checked for null.
        /// </summary>
        public UpdateFWWorkflowInput(Product product)
        {
            Product = product;
        }

        /// <summary>
        /// Throws if Product is null.
        /// </summary>
        public override string ToString() => $"<{GetType().Name}>: Product: {Product.ToString()}";
        
    }
}
