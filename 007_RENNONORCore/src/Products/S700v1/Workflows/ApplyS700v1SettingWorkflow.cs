using RENNONOR.Core.Products.S700v1.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.S700v1.Workflows
{
    /// <summary>
    /// Applies one setting with its S700v1 message, reads the settings back and compares them
    /// (each setting type's own Equals).
    /// </summary>
    public class ApplyS700v1SettingWorkflow : ApplyDIAGSettingWorkflow
    {
        public ApplyS700v1SettingWorkflow(ApplySettingWorkflowInput input) : base(input)
        {
            ApplySettingTask = new Tasks.ApplySettingTask();
            GetSettingsTask = new GetS700v1SettingsTask();
            VerifySettingTask = new VerifySettingTask();
        }
    }
}
