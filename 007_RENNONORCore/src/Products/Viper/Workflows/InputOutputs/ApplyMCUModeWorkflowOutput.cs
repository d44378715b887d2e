/*
 * Holds what ApplyMCUModeWorkflow returns: the product and the MCU mode setting. That setting is
 * the read-back one when the verify task gave one, and otherwise the setting that was requested.
 */
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Viper.Settings;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.Viper.Workflows.InputOutputs
{
    public class ApplyMCUModeWorkflowOutput : WorkflowOutput
    {
        public Product Product { get; set; }
        public MCUModeSetting MCUModeSetting { get; set; }

        public ApplyMCUModeWorkflowOutput(Product product, MCUModeSetting mcuModeSetting)
        {
            Product = product;
            MCUModeSetting = mcuModeSetting;
        }

        public override string ToString()
        {
            return $"<{GetType().Name}>: Product: {Product.ToString()}, MCUModeSetting: {MCUModeSetting}";
        }
    }
}
