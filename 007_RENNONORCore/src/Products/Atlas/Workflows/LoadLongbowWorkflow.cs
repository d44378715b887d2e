/*
 * Loads a Longbow product the way LoadDaggerWorkflow loads a Dagger, with two differences. The
 * running firmware version comes from a DIAG version task, and a third reader adds the DIAG
 * settings to the merged set. CreateGraph gives each task its product or endpoint and builds the
 * tree. FinalOutput reads the running version, the optional latest version, the notes and the
 * priority, unions the MaxxAudio, Win32 and DIAG settings, tags each one LOAD and returns a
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
    public class LoadLongbowWorkflow : RENNONOR.Core.Products.Workflows.Workflow
    {
        #region Props

        protected ConnectEndpointTask ConnectEndpointTask { get; set; }
        /// <summary>
        /// The property is named GetRunningFWVersionTask but its type is
        /// GetDIAGRunningFWVersionTask; FinalOutput reads "runningFWVersion" from it.
        /// </summary>
        protected GetDIAGRunningFWVersionTask GetRunningFWVersionTask { get; set; }
        protected GetLatestFWVersionTask GetLatestFWVersionTask { get; set; }
        protected GetFWReleaseNotesTask GetFWReleaseNotesTask { get; set; }

        protected GetAllMaxxAudioSettingsTask GetAllMaxxAudioSettingsTask { get; set; }
        protected GetAllWin32AudioSettingsTask GetAllWin32AudioSettingsTask { get; set; }

        protected GetAllDIAGSettingsTask GetAllDIAGSettingsTask { get; set; }


        #endregion

        public LoadLongbowWorkflow(LoadProductWorkflowInput input) : base(input)
        {
            this.ConnectEndpointTask = new ConnectEndpointTask();
            this.GetRunningFWVersionTask = new RENNONOR.Core.Products.Workflows.Tasks.GetDIAGRunningFWVersionTask();
            this.GetLatestFWVersionTask = new RENNONOR.Core.Products.Workflows.Tasks.GetLatestFWVersionTask();
            this.GetFWReleaseNotesTask = new RENNONOR.Core.Products.Workflows.Tasks.GetFWReleaseNotesTask();
            
            this.GetAllMaxxAudioSettingsTask = new RENNONOR.Core.Products.Atlas.Workflows.Tasks.GetAllMaxxAudioSettingsTask();
            this.GetAllWin32AudioSettingsTask = new RENNONOR.Core.Products.Atlas.Workflows.Tasks.GetAllWin32AudioSettingsTask();

            this.GetAllDIAGSettingsTask = new RENNONOR.Core.Products.Atlas.Workflows.Tasks.GetAllDIAGSettingsTask();
        }

        protected override void CreateGraph()
        {
            LoadProductWorkflowInput input = this.Input as LoadProductWorkflowInput;
            this.ConnectEndpointTask.StaticInput["endpoint"] = input.Product.ApplicationEndpoint;
            this.GetRunningFWVersionTask.StaticInput["product"] = input.Product;
            this.GetLatestFWVersionTask.StaticInput["product"] = input.Product;
            this.GetFWReleaseNotesTask.StaticInput["product"] = input.Product;

            this.GetAllMaxxAudioSettingsTask.StaticInput["product"] = input.Product;
            this.GetAllWin32AudioSettingsTask.StaticInput["product"] = input.Product;

            this.GetAllDIAGSettingsTask.StaticInput["product"] = input.Product;
            
            // Only the latest version and release notes tasks are optional; if one fails,
            // FinalOutput gives null (or priority NONE) instead of stopping.
            GetLatestFWVersionTask.Required = false;
            GetFWReleaseNotesTask.Required = false;

            // The application endpoint is connected first; the readers and the version task need it.
            this.RootTask.AddChild(ConnectEndpointTask);
            // The DIAG reader is one more root sibling, added before the MaxxAudio and Win32
            // readers.
            this.RootTask.AddChild(GetAllDIAGSettingsTask);
            this.RootTask.AddChild(GetAllMaxxAudioSettingsTask);
            this.RootTask.AddChild(GetAllWin32AudioSettingsTask);

            // The version tasks are nested under the release notes task rather than the root,
            // while FinalOutput reads each one from its own task.
            this.RootTask.AddChild(GetFWReleaseNotesTask);
            this.GetFWReleaseNotesTask.AddChild(GetRunningFWVersionTask);
            this.GetFWReleaseNotesTask.AddChild(GetLatestFWVersionTask);
        }

        protected override WorkflowOutput FinalOutput()
        {
            Logger.T();

            Product product = (this.Input as LoadProductWorkflowInput).Product;
            // Read with no state or key check, so this task's output must hold "runningFWVersion"
            // for FinalOutput to complete.
            Version runningFWVersion = (Version)this.GetRunningFWVersionTask.Output["runningFWVersion"];
            Version latestFWVersion = null;

            if (this.GetLatestFWVersionTask.State != WorkflowTask.STATE.FAILED)
            {
                latestFWVersion = (Version)this.GetLatestFWVersionTask.Output["latestFWVersion"];
            }
                        
            ReleaseNotes releaseNotes = null;

            // Both checks are needed: if the task finished without the "releaseNotes" or
            // "releasePriority" key, notes stay null and priority stays NONE, the same as for a
            // failed task.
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
            // The MaxxAudio set in that task's output is grown in place, first with the Win32
            // settings and then with the DIAG ones, and equal settings appear once. Example: 3
            // MaxxAudio, 2 Win32 and 4 DIAG settings with none equal give 9 entries.
            productSettings = (HashSet<Products.Settings.ProductSetting>)this.GetAllMaxxAudioSettingsTask.Output["maxxSettings"];
            productSettings.UnionWith((HashSet<Products.Settings.ProductSetting>)this.GetAllWin32AudioSettingsTask.Output["win32Settings"]);

            productSettings.UnionWith((HashSet<Products.Settings.ProductSetting>)this.GetAllDIAGSettingsTask.Output["diagSettings"]);

            // Every setting from all three readers is marked with the LOAD origin.
            foreach (Products.Settings.ProductSetting setting in productSettings)
            {
                setting.Origin = Products.Settings.ProductSetting.ORIGIN.LOAD;
            }

            return new LoadProductWorkflowOutput(product, productSettings, runningFWVersion, latestFWVersion, priority, releaseNotes);
        }
    }
}
