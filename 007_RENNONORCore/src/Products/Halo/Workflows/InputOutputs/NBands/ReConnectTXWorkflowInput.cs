/*
 * Carries the product into a reconnect workflow. The constructor sets only Product, so Setting
 * stays null until a caller assigns it. Until then, ToString prints Setting as empty.
 */
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.Halo.Workflows.InputOutputs.NBands
{
    public class ReConnectTXWorkflowInput : WorkflowInput
    {
        #region Properties
        public Product Product { get; set; }
        public ProductSetting Setting { get; set; }
        #endregion

        #region Constructor
        public ReConnectTXWorkflowInput(Product product)
        {
            this.Product = product;
        }
        #endregion

        #region ToString
        public override string ToString()
        {
            return $"<{GetType().Name}>: Product: {Product.ToString()}, Setting: {Setting}";
        }
        #endregion
    }
}
