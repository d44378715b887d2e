/*
 * Carries the product into a reset workflow. ToString prints only the type name, so the product
 * never appears in log lines.
 */
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.Halo.Workflows.InputOutputs
{
    public class ResetTXWorkflowInput : WorkflowInput
    {
        #region Properties
        public Product Product { get; set; }
        #endregion

        #region Constructor
        public ResetTXWorkflowInput(Product product)
        {
            this.Product = product;
        }
        #endregion

        #region ToString
        public override string ToString()
        {
            return GetType().Name;
        }
        #endregion
    }
}
