/*
 * Runs the generic DIAG apply-setting workflow with Viper task classes. The constructor swaps in
 * the Viper apply, get-settings and verify tasks, so Viper message mapping, settings parsing and
 * verification rules take effect without changing the base workflow.
 */
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Viper.Workflows.InputOutputs;
using RENNONOR.Core.Products.Viper.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.Viper.Workflows
{
    public class ApplySettingWorkflow : RENNONOR.Core.Products.Workflows.ApplyDIAGSettingWorkflow
    {
        #region Constructor
        public ApplySettingWorkflow(RENNONOR.Core.Products.Workflows.InputOutputs.ApplySettingWorkflowInput input) : base(input)
        {
            ApplySettingTask = new ApplySettingTask();
            GetSettingsTask = new RENNONOR.Core.Products.Viper.Workflows.Tasks.GetSettingsTask();
            VerifySettingTask = new VerifySettingTask();
        }
        #endregion
    }
}
