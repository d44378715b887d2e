namespace RENNONOR.Core.Products.Workflows.InputOutputs
{
    /// <summary>
    /// Fed as input to a products LoadProductWorkflow, it specifies the product and whether or not it is for update retry.
    /// </summary>
    public class LoadProductWorkflowInput : WorkflowInput
    {
        public Product Product { get; set; }
        public bool ForUpdateRetry { get; set; }

        /// <summary>
        /// Neither argument is checked; the flag is stored as given.
        /// </summary>
        public LoadProductWorkflowInput(Product product, bool forUpdateRetry)
        {
            Product = product;
            ForUpdateRetry = forUpdateRetry;
        }

        /// <summary>
        /// Prints only the type name, not the product or flag.
        /// </summary>
        public override string ToString() => GetType().Name;
    }
}
