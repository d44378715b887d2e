/*
 * Applies a setting to the MPP through the base DIAG apply workflow with its own task set.
 */
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.S700v2.Quick7MPP;
using RENNONOR.Core.Products.S700v2.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows;

namespace RENNONOR.Core.Products.S700v2.Workflows.Quick7MPP
{
    public class ApplyMPPSettingWorkflow : ApplyDIAGSettingWorkflow
    {
        public ApplyMPPSettingWorkflow(ApplySettingWorkflowInput input) : base(input)
        {
            // These assignments follow the base constructor, so they replace whatever tasks it
            // set; the get-settings task is the MPP variant.
            ApplySettingTask = new Tasks.ApplySettingTask();
            GetSettingsTask = new Tasks.Quick7MPP.GetMPPDIAGSettingsTask();
            VerifySettingTask = new Tasks.VerifySettingTask();
        }
    }
}
