namespace RENNONOR.Core.Products.Workflows.InputOutputs
{
    /// <summary>
    /// Fed as input to a products UnloadProductWorkflow, it specifies the product and whether or not unloading occurs during an update.
    /// </summary>
    public class UnloadProductWorkflowInput : WorkflowInput
    {
        public Product Product { get; set; }
        public bool DuringUpdate { get; set; }

        /// <summary>
        /// The flag is stored as given; the product is not checked.
        /// </summary>
        public UnloadProductWorkflowInput(Product product, bool duringUpdate)
        {
            Product = product;
            DuringUpdate = duringUpdate;
        }

        /// <summary>
        /// Prints only the type name.
        /// </summary>
        public override string ToString() => GetType().Name;
    }
}
