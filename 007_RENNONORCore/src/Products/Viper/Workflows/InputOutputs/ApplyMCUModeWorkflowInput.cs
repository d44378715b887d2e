/*
 * Carries the target product and the MCU mode setting into ApplyMCUModeWorkflow, which reads both
 * when it configures its tasks; ToString prints both for logging.
 */
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Viper.Settings;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.Viper.Workflows.InputOutputs
{
    public class ApplyMCUModeWorkflowInput : WorkflowInput
    {
        public Product Product { get; set; }
        public MCUModeSetting MCUModeSetting { get; set; }

        public ApplyMCUModeWorkflowInput(Product product, MCUModeSetting mcuModeSetting)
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
