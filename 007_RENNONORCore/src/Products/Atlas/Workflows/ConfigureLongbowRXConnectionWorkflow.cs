/*
 * A workflow that overrides only FinalOutput, which returns null; it adds no tasks, inputs or
 * graph of its own.
 */
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Atlas.Workflows
{
    public class ConfigureLongbowRXConnectionWorkflow : RENNONOR.Core.Products.Workflows.Workflow
    {
        public ConfigureLongbowRXConnectionWorkflow(WorkflowInput input) : base(input)
        {
        }

        protected override WorkflowOutput FinalOutput()
        {
            return null;
        }
    }
}
