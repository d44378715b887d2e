/*
 * Represents one Atlas product model by supplying its identifiers, its two endpoints and the
 * workflows that load it and restore its defaults. Load and RestoreDefaults only hand a new
 * workflow to WorkflowManager.Run, and the result comes back later through OnWorkflowFinished.
 * That method passes the result to OnLoaded or OnRestoreDefaultsCompleted when the output belongs
 * to this instance. Any other finished workflow goes to the base class.
 */
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Atlas
{
    public class DaggerProduct : AtlasProduct
    {
        public override USB_PID ProductIdentifier
        {
            get
            {
                return USB_PID.DAGGER_APP;
            }
        }

        public override string CodeName
        {
            get
            {
                return "Dagger";
            }
        }

        public override string MarketingName
        {
            get
            {
                return "Atlas Edge";
            }
        }

        public override string ConsoleName
        {
            get
            {
                return "N/A";
            }
        }

        /// <summary>
        /// Both endpoints are assigned before RegisterEndpointActionHandlers runs, so the handlers
        /// are registered only once each endpoint exists.
        /// </summary>
        public DaggerProduct()
        {
            Logger.T();

            ApplicationEndpoint = new Endpoints.DaggerApplicationEndpoint();
            BootloaderEndpoint = new Endpoints.DaggerBootloaderEndpoint();

            RegisterEndpointActionHandlers();
        }

        protected override void Load(LoadProductWorkflowInput input)
        {
            WorkflowManager.Run(new Workflows.LoadDaggerWorkflow(input));
        }

        protected override void RestoreDefaults(RestoreDefaultsWorkflowInput input)
        {
            WorkflowManager.Run(new Workflows.RestoreDaggerDefaultsWorkflow(input));
        }

        protected override void OnWorkflowFinished(Workflow workflow, WorkflowOutput output)
        {
            Logger.I($"workflow: {workflow.GetType().Name}, output: {output}");

            // Outputs are checked against this instance because the Product on an output may be
            // another product; those are ignored rather than passed to base. The update-retry flag
            // comes from the workflow's input, since the output does not carry it.
            if (workflow is Workflows.LoadDaggerWorkflow load)
            {
                LoadProductWorkflowOutput loadOutput = output as LoadProductWorkflowOutput;
                if (loadOutput.Product == this)
                {
                    LoadProductWorkflowInput input = load.Input as LoadProductWorkflowInput;
                    OnLoaded(loadOutput.Settings, loadOutput.RunningFWVersion, loadOutput.LatestFWVersion, loadOutput.FWReleasePriority, loadOutput.FWReleaseNotes, input.ForUpdateRetry);
                }
            }
            else if (workflow is Workflows.RestoreDaggerDefaultsWorkflow)
            {
                RestoreDefaultsWorkflowOutput defaultsOutput = output as RestoreDefaultsWorkflowOutput;
                if (defaultsOutput.Product == this)
                    OnRestoreDefaultsCompleted(defaultsOutput.Settings);
            }
            else
            {
                base.OnWorkflowFinished(workflow, output);
            }
        }
    }
}
