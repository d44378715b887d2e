/*
 * Configures the S700v2 load workflow's tasks. The Tasks. prefix picks this namespace's
 * running-version and settings tasks, because the imported base task namespace has classes with
 * the same names.
 */
using RENNONOR.Products.S700v2.Workflows.Tasks;
using RENNONOR.Products.Workflows;
using RENNONOR.Products.Workflows.InputOutputs;
using RENNONOR.Products.Workflows.Tasks;

namespace RENNONOR.Products.S700v2.Workflows
{
    public class LoadProductWorkflow : Products.Workflows.LoadProductWorkflow
    {
        public LoadProductWorkflow(LoadProductWorkflowInput input) : base(input)
        {
            GetRunningFWVersionsTask = new Tasks.GetRunningFWVersionsTask();
            GetLatestFWVersionsTask = new GetLatestFWVersionsTask();
            GetFWReleaseNotesTask = new GetFWReleaseNotesTask();
            GetSettingsTask = new Tasks.GetSettingsTask();
        }
    }
}
