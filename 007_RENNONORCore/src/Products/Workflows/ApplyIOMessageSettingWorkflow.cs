/*
 * Applies one setting, reads it back with a reread task for IO message settings, and verifies the
 * pair, as the DIAG apply workflow does. Subclasses must assign all three task properties before
 * ConfigureTasks, because this class never assigns them. The root holds the verify task, which
 * holds the reread task, which holds the apply task.
 */
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Workflows
{
    public abstract class ApplyIOMessageSettingWorkflow : Workflow
    {
        protected ApplyIOMessageSettingsTask ApplySettingTask { get; set; }
        protected RereadIOMessageSettingTask ReadbackIOMessageSettingTask { get; set; }
        protected VerifySettingTask VerifySettingTask { get; set; }

        public ApplyIOMessageSettingWorkflow(ApplySettingWorkflowInput input) : base(input)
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
            ReadbackIOMessageSettingTask.StaticInput["product"] = input.Product;
            ReadbackIOMessageSettingTask.StaticInput["appliedSetting"] = input.Setting;
            VerifySettingTask.StaticInput["appliedSetting"] = input.Setting;
        }

        protected override void CreateGraph()
        {
            // The verify task is the root's only direct child, and its outputs are the only ones
            // FinalOutput reads.
            RootTask.AddChild(VerifySettingTask);
            VerifySettingTask.AddChild(ReadbackIOMessageSettingTask);
            ReadbackIOMessageSettingTask.AddChild(ApplySettingTask);
        }

        /// <summary>
        /// Builds the result from the verify task alone. A missing "appliedSetting" or
        /// "readbackSetting" key leaves that value null. Each value that is found has its Origin
        /// changed to APPLY on the same object before the output is created.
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
