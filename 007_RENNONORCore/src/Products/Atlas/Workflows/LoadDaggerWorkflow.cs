/*
 * Loads a Dagger product's state: its settings from the MaxxAudio and Win32 audio readers and its
 * running firmware version. When they can be fetched, it also loads the latest firmware version,
 * the release notes and the release priority. CreateGraph both gives each task the product (the
 * connect task gets the application endpoint) and builds the tree, so no ConfigureTasks override
 * is needed. FinalOutput merges the two settings sets, tags each setting LOAD and returns a
 * LoadProductWorkflowOutput.
 */
using System;
using System.Collections.Generic;

using RENNONOR.Core.Products.Atlas.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Atlas.Workflows
{
    public class LoadDaggerWorkflow : RENNONOR.Core.Products.Workflows.Workflow
    {
        #region Props

        protected ConnectEndpointTask ConnectEndpointTask { get; set; }
        protected GetRunningDaggerFWVersionTask GetRunningDaggerFWVersionTask { get; set; }
        protected GetLatestFWVersionTask GetLatestFWVersionTask { get; set; }
        protected GetFWReleaseNotesTask GetFWReleaseNotesTask { get; set; }
        protected GetAllMaxxAudioSettingsTask GetAllMaxxAudioSettingsTask { get; set; }
        protected GetAllWin32AudioSettingsTask GetAllWin32AudioSettingsTask { get; set; }

        #endregion

        public LoadDaggerWorkflow(LoadProductWorkflowInput input) : base(input)
        {
            this.ConnectEndpointTask = new ConnectEndpointTask();
            this.GetRunningDaggerFWVersionTask = new RENNONOR.Core.Products.Atlas.Workflows.Tasks.GetRunningDaggerFWVersionTask();
            this.GetLatestFWVersionTask = new RENNONOR.Core.Products.Workflows.Tasks.GetLatestFWVersionTask();
            this.GetFWReleaseNotesTask = new RENNONOR.Core.Products.Workflows.Tasks.GetFWReleaseNotesTask();
            this.GetAllMaxxAudioSettingsTask = new RENNONOR.Core.Products.Atlas.Workflows.Tasks.GetAllMaxxAudioSettingsTask();
            this.GetAllWin32AudioSettingsTask = new RENNONOR.Core.Products.Atlas.Workflows.Tasks.GetAllWin32AudioSettingsTask();
        }
        protected override void CreateGraph()
        {
            LoadProductWorkflowInput input = this.Input as LoadProductWorkflowInput;

            this.ConnectEndpointTask.StaticInput["endpoint"] = input.Product.ApplicationEndpoint;
            this.GetRunningDaggerFWVersionTask.StaticInput["product"] = input.Product;
            this.GetLatestFWVersionTask.StaticInput["product"] = input.Product;
            this.GetFWReleaseNotesTask.StaticInput["product"] = input.Product;
            this.GetAllMaxxAudioSettingsTask.StaticInput["product"] = input.Product;
            this.GetAllWin32AudioSettingsTask.StaticInput["product"] = input.Product;

            // Only these two tasks are optional: FinalOutput checks them for FAILED and falls back
            // to null or NONE, whereas it reads the running version unconditionally.
            GetLatestFWVersionTask.Required = false;
            GetFWReleaseNotesTask.Required = false;

            // The application endpoint is connected first; the settings readers need it.
            this.RootTask.AddChild(ConnectEndpointTask);
            this.RootTask.AddChild(GetAllMaxxAudioSettingsTask);
            this.RootTask.AddChild(GetAllWin32AudioSettingsTask);

            // The two version tasks sit under the release notes task, the only branch nested below
            // the root here; FinalOutput still reads each version from its own task.
            this.RootTask.AddChild(GetFWReleaseNotesTask);
            this.GetFWReleaseNotesTask.AddChild(GetRunningDaggerFWVersionTask);
            this.GetFWReleaseNotesTask.AddChild(GetLatestFWVersionTask);
        }

        protected override WorkflowOutput FinalOutput()
        {
            Logger.T();

            Product product = (this.Input as LoadProductWorkflowInput).Product;
            // Cast with no state or key check, so this task's output must hold "runningFWVersion"
            // for FinalOutput to complete.
            Version runningFWVersion = (Version)this.GetRunningDaggerFWVersionTask.Output["runningFWVersion"];
            Version latestFWVersion = null;

            // Only a FAILED state skips the read, and latestFWVersion then stays null.
            if (this.GetLatestFWVersionTask.State != WorkflowTask.STATE.FAILED)
            {
                latestFWVersion = (Version)this.GetLatestFWVersionTask.Output["latestFWVersion"];
            }

            ReleaseNotes releaseNotes = null;

            // The notes and the priority each need the task not to have failed and its output to
            // hold the key. A run that finishes without notes therefore still yields null notes
            // and priority NONE.
            if (this.GetFWReleaseNotesTask.State != WorkflowTask.STATE.FAILED && this.GetFWReleaseNotesTask.Output.ContainsKey("releaseNotes"))
            {
                releaseNotes = (ReleaseNotes)this.GetFWReleaseNotesTask.Output["releaseNotes"];
            }

            FW_RELEASE_PRIORITY priority = FW_RELEASE_PRIORITY.NONE;

            if (this.GetFWReleaseNotesTask.State != WorkflowTask.STATE.FAILED && this.GetFWReleaseNotesTask.Output.ContainsKey("releasePriority"))
            {
                priority = (FW_RELEASE_PRIORITY)this.GetFWReleaseNotesTask.Output["releasePriority"];
            }

            HashSet<Products.Settings.ProductSetting> productSettings;
            // The MaxxAudio set in that task's output is grown in place by UnionWith, not copied,
            // so the task's own "maxxSettings" entry ends up holding the Win32 settings too. A
            // setting equal to one already present is kept once.
            productSettings = (HashSet<Products.Settings.ProductSetting>)this.GetAllMaxxAudioSettingsTask.Output["maxxSettings"];
            productSettings.UnionWith((HashSet<Products.Settings.ProductSetting>)this.GetAllWin32AudioSettingsTask.Output["win32Settings"]);

            // Every merged setting, from either reader, is tagged with the LOAD origin.
            foreach (Products.Settings.ProductSetting setting in productSettings)
            {
                setting.Origin = Products.Settings.ProductSetting.ORIGIN.LOAD;
            }

            return new LoadProductWorkflowOutput(product, productSettings, runningFWVersion, latestFWVersion, priority, releaseNotes);
        }
    }
}
