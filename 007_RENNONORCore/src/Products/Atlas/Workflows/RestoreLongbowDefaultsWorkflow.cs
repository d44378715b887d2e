/*
 * Resets a Longbow product's MaxxAudio, Win32 audio and DIAG settings to their defaults and reads
 * all three groups back. The constructor builds three restore tasks and three readers, and
 * ConfigureTasks gives each the product and makes the restores optional. CreateGraph lays all six
 * flat under the root, restores first. FinalOutput unions the three read-back sets into a
 * RestoreDefaultsWorkflowOutput and never consults the restore tasks' own outputs.
 */
using System.Collections.Generic;

using RENNONOR.Core.Products.Atlas.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Atlas.Workflows
{
    public class RestoreLongbowDefaultsWorkflow : Workflow
    {
        #region Props

        protected RestoreMaxxAudioDefaultsTask RestoreMaxxAudioDefaultsTask { get; set; }
        protected RestoreWin32AudioAudioDefaultsTask RestoreWin32AudioAudioDefaultsTask { get; set; }
        protected RestoreDIAGDefaultsTask RestoreDIAGDefaultsTask { get; set; }

        protected GetAllDIAGSettingsTask GetAllDIAGSettingsTask { get; set; }
        protected GetAllMaxxAudioSettingsTask GetAllMaxxAudioSettingsTask { get; set; }
        protected GetAllWin32AudioSettingsTask GetAllWin32AudioSettingsTask { get; set; }

        #endregion

        public RestoreLongbowDefaultsWorkflow(RestoreDefaultsWorkflowInput input) : base(input)
        {
            this.RestoreMaxxAudioDefaultsTask = new RENNONOR.Core.Products.Atlas.Workflows.Tasks.RestoreMaxxAudioDefaultsTask();
            this.RestoreWin32AudioAudioDefaultsTask = new RENNONOR.Core.Products.Atlas.Workflows.Tasks.RestoreWin32AudioAudioDefaultsTask();
            this.RestoreDIAGDefaultsTask = new RENNONOR.Core.Products.Atlas.Workflows.Tasks.RestoreDIAGDefaultsTask();

            this.GetAllDIAGSettingsTask = new RENNONOR.Core.Products.Atlas.Workflows.Tasks.GetAllDIAGSettingsTask();
            this.GetAllMaxxAudioSettingsTask = new RENNONOR.Core.Products.Atlas.Workflows.Tasks.GetAllMaxxAudioSettingsTask();
            this.GetAllWin32AudioSettingsTask = new RENNONOR.Core.Products.Atlas.Workflows.Tasks.GetAllWin32AudioSettingsTask();
        }

        /// <summary>
        /// Only calls the base; the six tasks already exist from the constructor.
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
            this.RestoreDIAGDefaultsTask.StaticInput["product"] = input.Product;

            this.GetAllDIAGSettingsTask.StaticInput["product"] = input.Product;
            this.GetAllMaxxAudioSettingsTask.StaticInput["product"] = input.Product;
            this.GetAllWin32AudioSettingsTask.StaticInput["product"] = input.Product;

            // All three restores are optional, so one group failing to reset does not stop the
            // others or the readers. The readers stay required, since FinalOutput reads their
            // outputs without checks.
            this.RestoreMaxxAudioDefaultsTask.Required = false;
            this.RestoreWin32AudioAudioDefaultsTask.Required = false;
            this.RestoreDIAGDefaultsTask.Required = false;
        }

        protected override void CreateGraph()
        {
            // Readers and restores are flat siblings under the root, which run in the order they
            // are added: the restores first, so the readers report the values after the reset.
            this.RootTask.AddChild(this.RestoreMaxxAudioDefaultsTask);
            this.RootTask.AddChild(this.RestoreWin32AudioAudioDefaultsTask);
            this.RootTask.AddChild(this.RestoreDIAGDefaultsTask);

            // The DIAG reader runs first among the readers here, whereas FinalOutput starts its
            // merge from the MaxxAudio set.
            this.RootTask.AddChild(this.GetAllDIAGSettingsTask);
            this.RootTask.AddChild(this.GetAllMaxxAudioSettingsTask);
            this.RootTask.AddChild(this.GetAllWin32AudioSettingsTask);
        }

        protected override WorkflowOutput FinalOutput()
        {
            Logger.T();

            Product product = (this.Input as RestoreDefaultsWorkflowInput).Product;
            // The MaxxAudio set in that task's output is grown in place, first with the Win32
            // settings and then with the DIAG ones; where two are equal, the one already in the
            // set stays. Example: 3 MaxxAudio, 2 Win32 and 4 DIAG settings with none equal give 9
            // defaults.
            HashSet<Products.Settings.ProductSetting> defaultSettings = (HashSet<Products.Settings.ProductSetting>)this.GetAllMaxxAudioSettingsTask.Output["maxxSettings"];
            defaultSettings.UnionWith((HashSet<Products.Settings.ProductSetting>)this.GetAllWin32AudioSettingsTask.Output["win32Settings"]);

            defaultSettings.UnionWith((HashSet<Products.Settings.ProductSetting>)this.GetAllDIAGSettingsTask.Output["diagSettings"]);

            // Unlike the load workflows, these settings get no origin tag before they are
            // returned.
            return new RestoreDefaultsWorkflowOutput(product, defaultSettings);
        }
    }
}
