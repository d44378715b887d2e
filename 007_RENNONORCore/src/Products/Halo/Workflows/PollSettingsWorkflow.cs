using RENNONOR.Core.Products.Halo.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.Halo.Workflows
{
    /// <summary>
    /// Polls the Halo settings snapshot with the Halo settings request.
    /// </summary>
    public class PollSettingsWorkflow : PollDIAGSettingsWorkflow
    {
        public PollSettingsWorkflow(PollSettingsWorkflowInput input) : base(input)
        {
            GetDIAGSettingsTask = new GetSettingsTask();
        }

        protected override void ConfigureTasks()
        {
            base.ConfigureTasks();
            // Halo GetSettingsTask casts "loading" to bool; a poll is no load.
            GetDIAGSettingsTask.StaticInput[WORKFLOW_KEY.LOADING] = false;
        }
    }
}
