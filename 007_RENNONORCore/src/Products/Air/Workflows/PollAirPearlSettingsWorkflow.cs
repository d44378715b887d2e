/*
 * Reuses the generic settings poll workflow and, in the constructor after the base constructor
 * runs, sets its all-settings task to the Air Pearl version.
 */
using RENNONOR.Core.Products.Air.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.Air.Workflows
{
    public class PollAirPearlSettingsWorkflow : PollSettingsWorkflow
    {
        public PollAirPearlSettingsWorkflow(PollSettingsWorkflowInput input) : base(input)
        {
            GetAllSettingsTask = new GetAllAirPearlSettingsTask();
        }
    }
}
