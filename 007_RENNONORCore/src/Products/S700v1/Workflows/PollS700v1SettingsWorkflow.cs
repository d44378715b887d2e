using RENNONOR.Core.Products.S700v1.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.S700v1.Workflows
{
    /// <summary>
    /// Polls the headset with the S700v1 settings request.
    /// </summary>
    public class PollS700v1SettingsWorkflow : PollDIAGSettingsWorkflow
    {
        public PollS700v1SettingsWorkflow(PollSettingsWorkflowInput input) : base(input)
        {
            GetDIAGSettingsTask = new GetS700v1SettingsTask();
        }
    }
}
