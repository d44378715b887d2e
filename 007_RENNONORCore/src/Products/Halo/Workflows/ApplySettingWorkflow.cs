using RENNONOR.Core.Products.Halo.Settings.NBand;
using RENNONOR.Core.Products.Halo.Workflows.Tasks;
using RENNONOR.Core.Products.Halo.Workflows.Tasks.NBands;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.Halo.Workflows
{
    /// <summary>
    /// Apply, read back and verify a setting with the Halo tasks. An N-band EQ change is read back
    /// from the active curve of its path (GetNBandSettingsTask, verifying); every other setting
    /// from the Halo settings snapshot (GetSettingsTask, which reads the active curve itself for
    /// the read-only mic and Bluetooth presets).
    /// </summary>
    public class ApplySettingWorkflow : ApplyDIAGSettingWorkflow
    {
        public ApplySettingWorkflow(ApplySettingWorkflowInput input) : base(input)
        {
            ApplySettingTask = new ApplySettingTask();
            if (input.Setting is NBandEQSetting)
            {
                GetSettingsTask = new GetNBandSettingsTask();
            }
            else
            {
                GetSettingsTask = new GetSettingsTask();
            }
            VerifySettingTask = new VerifySettingTask();
        }

        protected override void ConfigureTasks()
        {
            base.ConfigureTasks();
            // Both readback tasks cast these inputs to bool; an apply is no load.
            GetSettingsTask.StaticInput[WORKFLOW_KEY.LOADING] = false;
            GetSettingsTask.StaticInput[WORKFLOW_KEY.VERIFYING] = true;
        }
    }
}
