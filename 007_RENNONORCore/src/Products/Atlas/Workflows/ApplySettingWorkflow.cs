/*
 * Applies one setting to a product and then reads the product's settings back. The constructor
 * builds five tasks, and ConfigureTasks gives them the product and setting from
 * ApplySettingWorkflowInput. CreateGraph stacks the tasks into one chain below the root:
 * VerifySettingTask, then the DIAG, MaxxAudio and Win32 audio readers, with ApplySettingTask at
 * the bottom. FinalOutput takes the applied and read-back settings from VerifySettingTask and
 * wraps them, with the product, in an ApplySettingWorkflowOutput.
 */
using RENNONOR.Core.Products.Atlas.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Atlas.Workflows
{
    public class ApplySettingWorkflow : RENNONOR.Core.Products.Workflows.Workflow
    {
        #region Props

        /// <summary>
        /// Typed as the base WorkflowTask, so only the members shared by every task are used on it
        /// here.
        /// </summary>
        private WorkflowTask ApplySettingTask { get; set; }
        private GetAllDIAGSettingsTask GetAllDIAGSettingsTask { get; set; }
        private GetAllMaxxAudioSettingsTask GetAllMaxxAudioSettingsTask { get; set; }
        private GetAllWin32AudioSettingsTask GetAllWin32AudioSettingsTask { get; set; }
        private VerifySettingTask VerifySettingTask { get; set; }

        #endregion

        public ApplySettingWorkflow(ApplySettingWorkflowInput input) : base(input)
        {
            ApplySettingTask = new RENNONOR.Core.Products.Atlas.Workflows.Tasks.ApplySettingTask();
            GetAllDIAGSettingsTask = new RENNONOR.Core.Products.Atlas.Workflows.Tasks.GetAllDIAGSettingsTask();
            GetAllMaxxAudioSettingsTask = new RENNONOR.Core.Products.Atlas.Workflows.Tasks.GetAllMaxxAudioSettingsTask();
            GetAllWin32AudioSettingsTask = new RENNONOR.Core.Products.Atlas.Workflows.Tasks.GetAllWin32AudioSettingsTask();
            VerifySettingTask = new RENNONOR.Core.Products.Workflows.Tasks.VerifySettingTask();
        }

        protected override void CreateTasks()
        {
            base.CreateTasks();
        }

        protected override void ConfigureTasks()
        {
            base.ConfigureTasks();
            ApplySettingWorkflowInput input = this.Input as ApplySettingWorkflowInput;

            // ApplySettingTask needs both the target product and the setting it applies; the three
            // readers only get the product.
            ApplySettingTask.StaticInput["product"] = input.Product;
            ApplySettingTask.StaticInput["setting"] = input.Setting;

            GetAllDIAGSettingsTask.StaticInput["product"] = input.Product;
            GetAllMaxxAudioSettingsTask.StaticInput["product"] = input.Product;
            GetAllWin32AudioSettingsTask.StaticInput["product"] = input.Product;
            // VerifySettingTask is given the requested setting under "appliedSetting" and no
            // product.
            VerifySettingTask.StaticInput["appliedSetting"] = input.Setting;
        }

        protected override void CreateGraph()
        {
            // Each AddChild nests the next task one level deeper, so the five tasks form a single
            // line rather than siblings, with ApplySettingTask deepest.
            this.RootTask.AddChild(VerifySettingTask);
            VerifySettingTask.AddChild(GetAllDIAGSettingsTask);
            GetAllDIAGSettingsTask.AddChild(GetAllMaxxAudioSettingsTask);
            GetAllMaxxAudioSettingsTask.AddChild(GetAllWin32AudioSettingsTask);
            GetAllWin32AudioSettingsTask.AddChild(ApplySettingTask);
        }

        protected override WorkflowOutput FinalOutput()
        {
            Product product = (this.Input as ApplySettingWorkflowInput).Product;

            Products.Settings.ProductSetting appliedSetting = null;
            Products.Settings.ProductSetting readbackSetting = null;

            // Either key may be missing from VerifySettingTask's output; the matching value then
            // stays null and goes into the output as null.
            if (this.VerifySettingTask.Output.ContainsKey("appliedSetting"))
            {
                appliedSetting = (Products.Settings.ProductSetting)this.VerifySettingTask.Output["appliedSetting"];
                // Both settings get the APPLY origin, whereas the load workflows tag the settings
                // they read LOAD.
                appliedSetting.Origin = Products.Settings.ProductSetting.ORIGIN.APPLY;
            }

            if (this.VerifySettingTask.Output.ContainsKey("readbackSetting"))
            {
                readbackSetting = (Products.Settings.ProductSetting)this.VerifySettingTask.Output["readbackSetting"];
                readbackSetting.Origin = Products.Settings.ProductSetting.ORIGIN.APPLY;
            }            

            return new ApplySettingWorkflowOutput(product, appliedSetting, readbackSetting);
        }
    }
}
