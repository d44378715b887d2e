/*
 * Runs the shared apply-setting workflow with the Viper versions of its apply, read-back and
 * verify tasks, which the constructor assigns in place of the base ones.
 */
using RENNONOR.Products.Workflows.InputOutputs;

using RENNONOR.Products.Viper.Workflows.Tasks;

namespace RENNONOR.Products.Viper.Workflows
{
    public class ApplySettingWorkflow : RENNONOR.Products.Workflows.ApplySettingWorkflow
    {
        public ApplySettingWorkflow(ApplySettingWorkflowInput input) : base(input)
        {
            ApplySettingTask = new ApplySettingTask();
            GetSettingsTask = new GetSettingsTask();
            VerifySettingTask = new VerifySettingTask();
        }
    }
}
