/*
 * Runs the shared product-loading workflow, with the constructor assigning its firmware-version,
 * release-notes and settings tasks.
 */
using RENNONOR.Products.Workflows;
using RENNONOR.Products.Workflows.InputOutputs;
using RENNONOR.Products.Workflows.Tasks;

using RENNONOR.Products.Viper.Workflows.Tasks;

namespace RENNONOR.Products.Viper.Workflows
{
    public class LoadProductWorkflow : RENNONOR.Products.Workflows.LoadProductWorkflow
    {
        public LoadProductWorkflow(LoadProductWorkflowInput input) : base(input)
        {
            GetRunningFWVersionsTask = new GetRunningFWVersionsTask();
            GetLatestFWVersionsTask = new GetLatestFWVersionsTask();
            GetFWReleaseNotesTask = new GetFWReleaseNotesTask();
            // Inside this namespace, Tasks. resolves to the Viper settings task, so it is chosen
            // over the same-named base class that the usings also bring in.
            GetSettingsTask = new Tasks.GetSettingsTask();
        }
    }
}
