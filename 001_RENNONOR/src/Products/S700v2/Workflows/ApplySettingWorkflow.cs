/*
 * Builds the S700v2 apply-setting workflow by swapping the base workflow's apply, read-back and
 * verify tasks for the subclasses in this namespace's Tasks folder.
 */
using RENNONOR.Products.S700v2.Workflows.Tasks;
using RENNONOR.Products.Workflows;
using RENNONOR.Products.Workflows.InputOutputs;

namespace RENNONOR.Products.S700v2.Workflows
{
    public class ApplySettingWorkflow : Products.Workflows.ApplySettingWorkflow
    {
        public ApplySettingWorkflow(ApplySettingWorkflowInput input) : base(input)
        {
            ApplySettingTask = new ApplySettingTask();
            GetSettingsTask = new GetSettingsTask();
            VerifySettingTask = new VerifySettingTask();
        }
    }
}
