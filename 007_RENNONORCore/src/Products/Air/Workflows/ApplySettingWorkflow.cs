/*
 * Fills the three task slots of the base IO-message apply workflow (apply, readback and verify)
 * with the Air task types, assigning them in the constructor right after the base constructor
 * runs.
 */
using RENNONOR.Core.Products.Air.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows.Update.Tasks;

namespace RENNONOR.Core.Products.Air.Workflows
{
    public class ApplySettingWorkflow : ApplyIOMessageSettingWorkflow
    {
        public ApplySettingWorkflow(ApplySettingWorkflowInput input) : base(input)
        {
            ApplySettingTask = new ApplySettingTask();
            ReadbackIOMessageSettingTask = new ReadbackSettingTask();
            VerifySettingTask = new VerifySettingTask();
        }
    }
}
