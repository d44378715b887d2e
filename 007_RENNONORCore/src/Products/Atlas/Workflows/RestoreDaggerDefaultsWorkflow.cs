/*
 * Resets a Dagger product's MaxxAudio and Win32 audio settings to their defaults, then reads them
 * back. ConfigureTasks gives all four tasks the product and makes both restore tasks optional.
 * CreateGraph places all four side by side under the root. FinalOutput merges the two read-back
 * sets into a RestoreDefaultsWorkflowOutput.
 */
using System.Collections.Generic;

using RENNONOR.Core.Products.Atlas.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Atlas.Workflows
{
    public class RestoreDaggerDefaultsWorkflow : Workflow
    {
        #region Props

        protected RestoreMaxxAudioDefaultsTask RestoreMaxxAudioDefaultsTask { get; set; }
        protected RestoreWin32AudioAudioDefaultsTask RestoreWin32AudioAudioDefaultsTask { get; set; }

        private GetAllMaxxAudioSettingsTask GetAllMaxxAudioSettingsTask { get; set; }
        private GetAllWin32AudioSettingsTask GetAllWin32AudioSettingsTask { get; set; }

        #endregion

        public RestoreDaggerDefaultsWorkflow(RestoreDefaultsWorkflowInput input) : base(input)
        {
            this.RestoreMaxxAudioDefaultsTask = new RENNONOR.Core.Products.Atlas.Workflows.Tasks.RestoreMaxxAudioDefaultsTask();
            this.RestoreWin32AudioAudioDefaultsTask = new RENNONOR.Core.Products.Atlas.Workflows.Tasks.RestoreWin32AudioAudioDefaultsTask();

            this.GetAllMaxxAudioSettingsTask = new RENNONOR.Core.Products.Atlas.Workflows.Tasks.GetAllMaxxAudioSettingsTask();
            this.GetAllWin32AudioSettingsTask = new RENNONOR.Core.Products.Atlas.Workflows.Tasks.GetAllWin32AudioSettingsTask();
        }

        /// <summary>
        /// Only calls the base; the tasks themselves are built in the constructor.
        /// </summary>
        protected override void CreateTasks()
        {
            base.CreateTasks();
        }

        protected override void ConfigureTasks()
        {
            base.ConfigureTasks();
            RestoreDefaultsWorkflowInput input = this.Input as RestoreDefaultsWorkflowInput;

            this.RestoreMaxxAudioDefaultsTask.StaticInput["product"] = input.Product;
            this.RestoreWin32AudioAudioDefaultsTask.StaticInput["product"] = input.Product;

            this.GetAllMaxxAudioSettingsTask.StaticInput["product"] = input.Product;
            this.GetAllWin32AudioSettingsTask.StaticInput["product"] = input.Product;

            // The restores are optional, so a failed restore still lets the readers run and the
            // workflow report what the device now holds; the readers stay required.
            this.RestoreMaxxAudioDefaultsTask.Required = false;
            this.RestoreWin32AudioAudioDefaultsTask.Required = false;
        }

        protected override void CreateGraph()
        {
            // The readers and restore tasks are all root siblings, which run in the order they are
            // added: the restores first, so the readers report the values after the reset.
            this.RootTask.AddChild(this.RestoreMaxxAudioDefaultsTask);
            this.RootTask.AddChild(this.RestoreWin32AudioAudioDefaultsTask);

            this.RootTask.AddChild(this.GetAllMaxxAudioSettingsTask);
            this.RootTask.AddChild(this.GetAllWin32AudioSettingsTask);
            
        }

        protected override WorkflowOutput FinalOutput()
        {
            Logger.T();

            Product product = (this.Input as RestoreDefaultsWorkflowInput).Product;
            // The restore tasks' results are not read here; the output comes only from the two
            // readers. The MaxxAudio set is grown in place with the Win32 settings, so equal
            // settings appear once.
            HashSet<Products.Settings.ProductSetting> defaultSettings = (HashSet<Products.Settings.ProductSetting>)this.GetAllMaxxAudioSettingsTask.Output["maxxSettings"];

            defaultSettings.UnionWith((HashSet<Products.Settings.ProductSetting>)this.GetAllWin32AudioSettingsTask.Output["win32Settings"]);

            // No origin is set on these settings, unlike the load workflows, which tag theirs
            // LOAD.
            return new RestoreDefaultsWorkflowOutput(product, defaultSettings);
        }
    }
}
