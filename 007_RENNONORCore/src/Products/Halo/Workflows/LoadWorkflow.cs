using System;
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.Halo.Workflows.Tasks;
using RENNONOR.Core.Products.Halo.Workflows.Tasks.NBands;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using WorkflowTask = RENNONOR.Core.Products.Workflows.Tasks.WorkflowTask;

namespace RENNONOR.Core.Products.Halo.Workflows
{
    /// <summary>
    /// Loads a Halo TX or RX: connect, running firmware version, latest version, release notes and
    /// the settings snapshot (as every DIAG product), then the N-band EQ: the read-only mic and
    /// Bluetooth presets are re-assigned, the saved presets of each path are read and finally the
    /// active curve of each path that has them. A unit in bootloader mode is connected on its
    /// bootloader endpoint and loads no settings.
    /// </summary>
    public class LoadWorkflow : LoadDIAGProductWorkflow
    {
        protected VeryfyLoadingReadonlyPresetsTask VeryfyLoadingReadonlyPresetsTask { get; set; }
        protected GetNBandSettingsTask GetNBandSettingsTask { get; set; }
        protected GetActiveNBandSettingsTask GetActiveNBandSettingsTask { get; set; }

        /// <summary>
        /// Run only when a task reports that the RX does not answer; see OnTaskFailed.
        /// </summary>
        protected GetSettingsVerificationTask GetSettingsVerificationTask { get; set; }

        protected override Type GetRunningFWVersionTaskType
        {
            get { return typeof(GetRunningFWVersionsTask); }
        }

        protected override Type GetSettingsTaskType
        {
            get { return typeof(GetSettingsTask); }
        }

        public LoadWorkflow(LoadProductWorkflowInput input) : base(input)
        {
        }

        /// <summary>
        /// True when the unit shows only its bootloader endpoint (the application one is absent).
        /// </summary>
        protected bool IsBootloaderLoad
        {
            get
            {
                var product = ((LoadProductWorkflowInput)Input).Product;
                return product.BootloaderEndpoint != null && IsPresent(product.BootloaderEndpoint) && !IsPresent(product.ApplicationEndpoint);
            }
        }

        protected override void CreateTasks()
        {
            base.CreateTasks();
            GetLatestFWVersionTask = new Tasks.GetLatestFWVersionTask();
            VeryfyLoadingReadonlyPresetsTask = new VeryfyLoadingReadonlyPresetsTask();
            GetNBandSettingsTask = new GetNBandSettingsTask();
            GetActiveNBandSettingsTask = new GetActiveNBandSettingsTask();
            GetSettingsVerificationTask = new GetSettingsVerificationTask();
        }

        protected override void ConfigureTasks()
        {
            base.ConfigureTasks();
            var product = ((LoadProductWorkflowInput)Input).Product;

            if (IsBootloaderLoad)
            {
                ConnectEndpointTask.StaticInput["endpoint"] = product.BootloaderEndpoint;
            }

            // Halo GetSettingsTask casts "loading" to bool: this is the app's load.
            GetSettingsTask.StaticInput[WORKFLOW_KEY.LOADING] = true;
            VeryfyLoadingReadonlyPresetsTask.StaticInput["product"] = product;
            GetNBandSettingsTask.StaticInput["product"] = product;
            GetNBandSettingsTask.StaticInput[WORKFLOW_KEY.LOADING] = true;
            GetNBandSettingsTask.StaticInput[WORKFLOW_KEY.VERIFYING] = false;
            GetActiveNBandSettingsTask.StaticInput["product"] = product;
            GetSettingsVerificationTask.StaticInput["product"] = product;
        }

        /// <summary>
        /// One chain, each task the only child of the next: connect, running version, latest
        /// version, release notes, settings (a Halo P needs the running version, stored on the
        /// product in OnTaskFinished), read-only presets (reads "settings"), saved N-band presets
        /// (reads "settings" for the TX state), active N-band curves (reads the saved presets).
        /// </summary>
        protected override void CreateGraph()
        {
            base.CreateGraph();
            // Moves the release notes task from the root under the settings task.
            GetSettingsTask.AddChild(GetFWReleaseNotesTask);

            if (IsBootloaderLoad)
            {
                return;
            }

            RootTask.AddChild(GetActiveNBandSettingsTask);
            GetActiveNBandSettingsTask.AddChild(GetNBandSettingsTask);
            GetNBandSettingsTask.AddChild(VeryfyLoadingReadonlyPresetsTask);
            // Moves the settings task from the root under the read-only presets task.
            VeryfyLoadingReadonlyPresetsTask.AddChild(GetSettingsTask);
        }

        public override void OnTaskFinished(WorkflowTask task, Dictionary<string, object> output)
        {
            // Stored once read: the release-notes task passes "runningFWVersion" on only when its
            // optional lookup succeeds, and the settings task reads it (Halo P chat boost and mix).
            if (task == GetRunningFWVersionTask && task.Output.TryGetValue("runningFWVersion", out var version))
                ((LoadProductWorkflowInput)Input).Product.FirmwareVersion = (Version)version;
            base.OnTaskFinished(task, output);
        }

        /// <summary>
        /// A TX whose RX does not answer fails with HALO_RX_NOT_RESPONDING. The rest of the load is
        /// dropped and GetSettingsVerificationTask reads the TX's console radio link instead; it
        /// fails the load with HALO_RX_NOT_CONNECTED when the link is down, otherwise with the
        /// original error.
        /// </summary>
        public override void OnTaskFailed(WorkflowTask task, Error error, bool terminal)
        {
            if (terminal && task != GetSettingsVerificationTask && error != null && error.Code == Error.CODE.HALO_RX_NOT_RESPONDING)
            {
                GetSettingsVerificationTask.StaticInput[WORKFLOW_KEY.ERROR] = error;
                OnTaskVerificationFailed(GetSettingsVerificationTask, error, terminal);
            }
            else
            {
                base.OnTaskFailed(task, error, terminal);
            }
        }

        protected override WorkflowOutput FinalOutput()
        {
            var output = (LoadProductWorkflowOutput)base.FinalOutput();

            if (GetActiveNBandSettingsTask.Output.ContainsKey(GetActiveNBandSettingsTask.KEY_NBAND_SETTINGS))
            {
                foreach (var setting in (HashSet<ProductSetting>)GetActiveNBandSettingsTask.Output[GetActiveNBandSettingsTask.KEY_NBAND_SETTINGS])
                {
                    setting.Origin = ProductSetting.ORIGIN.LOAD;
                    output.Settings.Add(setting);
                }
            }

            return output;
        }

        private static bool IsPresent(ProductEndpoint endpoint)
        {
            return endpoint.ConnectionState != CONNECTION_STATE.DETACHED && endpoint.ConnectionState != CONNECTION_STATE.NOT_AVAILABLE;
        }
    }
}
