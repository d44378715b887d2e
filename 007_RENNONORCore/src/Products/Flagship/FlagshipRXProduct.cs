/*
 * Represents the Flagship RX device as a Product and drives its load and firmware-update
 * workflows. The constructor wires the application and bootloader endpoints, and Load and
 * UpdateFirmware each hand a workflow to WorkflowManager, whose finished, progress and failed
 * callbacks come back through the overrides here. When the LoadWorkflow for this instance
 * finishes, OnLoaded runs, pauses, installs logging callbacks and calls BeginFirmwareUpdate, so
 * each load it handles leads straight into the UpdateWorkflow. Progress and failure of that update
 * go to the update handlers, while progress and failure of other workflows fall through to the
 * base class.
 */
using RENNONOR.Core.Products.Settings;
using Xamarin.Forms;
using RENNONOR.Core.Platform;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Threading;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.InputOutputs.FWUpdate;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows.Tasks.Update;
using RENNONOR.Core.Products.Flagship.Workflows;

namespace RENNONOR.Core.Products.Flagship
{
    public class FlagshipRXProduct : Product
    {
        public override USB_PID ProductIdentifier { get { return USB_PID.FLAGSHIP_RX_APP; } }

        public override string CodeName => "Flagship RX";

        public override string MarketingName => "Syn Max Air HS";

        public override string ConsoleName => "N/A";

        public FlagshipRXProduct()
        {
            Logger.T();
            // The endpoints are assigned before RegisterEndpointActionHandlers runs, so the
            // registration sees both of them.
            ApplicationEndpoint = new Endpoints.FlagshipRXApplicationEndpoint();
            BootloaderEndpoint = new Endpoints.FlagshipRXBootloaderEndpoint();
            RegisterEndpointActionHandlers();
        }

        protected override void Load(LoadProductWorkflowInput input)
        {
            WorkflowManager.Run(new LoadWorkflow(input));
        }

        protected override void UpdateFirmware(UpdateFWWorkflowInput input)
        {
            // The settings poll timer is stopped before the update workflow starts, so polling
            // does not run alongside the update.
            StopPollSettingsTimer();
            WorkflowManager.Run(new Workflows.Update.UpdateWorkflow(input));
        }

        protected override void OnLoaded(HashSet<ProductSetting> settings, Version runningFWVersion, Version latestFWVersion, FW_RELEASE_PRIORITY fwReleasePriority, ReleaseNotes fwReleaseNotes, bool forUpdateRetry)
        {
            // The base handling runs first; then the calling thread is blocked for 2000 ms before
            // the update is started.
            base.OnLoaded(settings, runningFWVersion, latestFWVersion, fwReleasePriority, fwReleaseNotes, forUpdateRetry);
            Thread.Sleep(2000);
            // The three update callbacks only log. They are assigned before BeginFirmwareUpdate so
            // that progress, completion and failure of this update reach them.
            UpdateProgress = OnUpdateProgress;
            UpdateComplete = OnUpdateCompleted;
            UpdateFailed = OnUpdateFailed;
            Logger.W("Starting test FW update.");
            BeginFirmwareUpdate();
        }

        protected override void OnWorkflowFinished(Workflow workflow, WorkflowOutput output)
        {
            Logger.I((String.Format("workflow: {0}, output: {1}", workflow.GetType().Name, output)));

            if (workflow is Workflows.LoadWorkflow)
            {
                var typedOutput = output as LoadProductWorkflowOutput;
                // Only a load whose output names this very instance, compared by reference,
                // triggers OnLoaded. ForUpdateRetry comes from the workflow's input, not from its
                // output.
                if (typedOutput.Product == this)
                {
                    var typedWorkflow = (workflow as Workflows.LoadWorkflow);
                    var typedInput = (typedWorkflow.Input as LoadProductWorkflowInput);
                    OnLoaded(
                        typedOutput.Settings,
                        typedOutput.RunningFWVersion,
                        typedOutput.LatestFWVersion,
                        typedOutput.FWReleasePriority,
                        typedOutput.FWReleaseNotes,
                        typedInput.ForUpdateRetry);
                }
            }
            else if (workflow is Workflows.Update.UpdateWorkflow)
            {
                // Completion of the update reports LatestFirmwareVersion. Workflow types other
                // than these two are ignored here, and the base method is not called for them.
                OnFirmwareUpdateCompleted(LatestFirmwareVersion);
            }
        }

        protected override void OnWorkflowProgress(Workflow workflow, WorkflowTask currentTask, float progress)
        {
            Logger.I($"workflow: {workflow.GetType().Name}, curretTask: {currentTask}, progress: {progress}");

            if (workflow is Workflows.Update.UpdateWorkflow)
            {
                // The UpdateProgress delegate may be null, hence the conditional invoke.
                UpdateProgress?.Invoke(this, progress);
            }
            else
            {
                //some other workflow happening
                base.OnWorkflowProgress(workflow, currentTask, progress);
            }
        }

        protected override void OnWorkflowFailed(Workflow workflow, WorkflowTask failedTask, Error error)
        {
            Logger.I($"workflow: {workflow.GetType().Name}, failedTask: {failedTask}, error: {error}");

            if (workflow is Workflows.Update.UpdateWorkflow)
            {
                // Update failures go to OnFirmwareUpdateFailed; failures of any other workflow are
                // left to the base class.
                OnFirmwareUpdateFailed(error);
            }
            else
            {
                //some other workflow happening
                base.OnWorkflowFailed(workflow, failedTask, error);
            }
        }

        /// <summary>
        /// Logging-only handler that OnLoaded installs as UpdateProgress; OnUpdateCompleted and
        /// OnUpdateFailed below play the same role for completion and failure.
        /// </summary>
        private void OnUpdateProgress(Product product, float progress)
        {
            Logger.I($"product: {product}, progress: {progress}");
        }

        private void OnUpdateCompleted(Product product, Version version)
        {
            Logger.I($"product: {product}, version: {version}");
        }

        private void OnUpdateFailed(Product product, Error error)
        {
            Logger.I($"product: {product}, error: {error}");
        }
    }
}
