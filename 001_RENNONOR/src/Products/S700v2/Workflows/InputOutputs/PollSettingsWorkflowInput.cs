/*
 * Carries the product to poll into PollSettingsWorkflow, whose Setup hands it to the settings
 * task; ToString prints only the class name.
 */
using RENNONOR.Products.Workflows.InputOutputs;

namespace RENNONOR.Products.S700v2.Workflows.InputOutputs
{
    public class PollSettingsWorkflowInput : WorkflowInput
    {
        public Product Product { get; set; }

        public PollSettingsWorkflowInput(Product product)
        {
            Product = product;
        }

        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
