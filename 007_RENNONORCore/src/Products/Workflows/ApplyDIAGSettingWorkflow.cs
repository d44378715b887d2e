/*
 * Applies one setting to a product, reads the product's DIAG settings back, and verifies the
 * result. The three task properties are declared but never assigned in this class, so a subclass
 * must create them before ConfigureTasks hands each one the product and setting. CreateGraph nests
 * the tasks under the root as verify, then read-back, then apply. FinalOutput collects the applied
 * and read-back settings from the verify task.
 */
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Workflows
{
    public abstract class ApplyDIAGSettingWorkflow : Workflow
    {
        protected ApplyIOMessageSettingsTask ApplySettingTask { get; set; }
        protected GetDIAGSettingsTask GetSettingsTask { get; set; }
        protected VerifySettingTask VerifySettingTask { get; set; }

        public ApplyDIAGSettingWorkflow(ApplySettingWorkflowInput input) : base(input)
        {
        }

        protected override void CreateTasks()
        {
            base.CreateTasks();
        }

        protected override void ConfigureTasks()
        {
            base.ConfigureTasks();
            var  input = (ApplySettingWorkflowInput)Input;
            ApplySettingTask.StaticInput["product"] = input.Product;
            ApplySettingTask.StaticInput["setting"] = input.Setting;
            GetSettingsTask.StaticInput["product"] = input.Product;
            // The read-back task receives the applied setting as well as the product, under the
            // same key the verify task uses.
            GetSettingsTask.StaticInput["appliedSetting"] = input.Setting;
            VerifySettingTask.StaticInput["appliedSetting"] = input.Setting;
        }

        protected override void CreateGraph()
        {
            RootTask.AddChild(VerifySettingTask);
            VerifySettingTask.AddChild(GetSettingsTask);
            GetSettingsTask.AddChild(ApplySettingTask);
        }

        /// <summary>
        /// Either setting stays null when the verify task produced nothing under its key. Any
        /// setting that is found has its Origin set to APPLY on that same object before it is
        /// returned.
        /// </summary>
        protected override WorkflowOutput FinalOutput()
        {
            var product = ((ApplySettingWorkflowInput)Input).Product;
            ProductSetting appliedSetting = null, readbackSetting = null;

            if (VerifySettingTask.Output.ContainsKey("appliedSetting"))
            {
                appliedSetting = (ProductSetting)VerifySettingTask.Output["appliedSetting"];
                appliedSetting.Origin = ProductSetting.ORIGIN.APPLY;
            }
            if (VerifySettingTask.Output.ContainsKey("readbackSetting"))
            {
                readbackSetting = (ProductSetting)VerifySettingTask.Output["readbackSetting"];
                readbackSetting.Origin = ProductSetting.ORIGIN.APPLY;
            }

            return new ApplySettingWorkflowOutput(product, appliedSetting, readbackSetting);
        }
    }
}
