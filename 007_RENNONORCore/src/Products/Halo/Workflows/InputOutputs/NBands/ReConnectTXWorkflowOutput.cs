/*
 * Returns the product and the N-band EQ setting read back after a reconnect workflow. Unlike the
 * apply output, it holds no applied setting, and ReadbackSetting is typed to the game-path setting
 * only. ToString needs a non-null Product.
 */
using RENNONOR.Core.Products.Halo.Settings.NBand;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.Halo.Workflows.InputOutputs.NBands
{
    public class ReConnectTXWorkflowOutput : WorkflowOutput
    {
        #region Properties
        public Product Product { get; set; }
        public GameNBandEQSetting ReadbackSetting { get; set; }
        #endregion

        #region Constructor
        public ReConnectTXWorkflowOutput(Product product, GameNBandEQSetting readbackSetting)
        {
            this.Product = product;
            ReadbackSetting = readbackSetting;
        }
        #endregion

        #region ToString
        public override string ToString()
        {
            return $"<{GetType().Name}>: Product: {Product.ToString()}, ReadbackSetting: {ReadbackSetting}";
        }
        #endregion
    }
}
