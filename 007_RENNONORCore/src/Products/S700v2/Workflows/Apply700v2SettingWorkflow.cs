/*
 * Configures the generic DIAG apply-setting workflow with S700v2 tasks: the S700v2 message builder
 * sends the setting, the S700v2 settings reader reads it back, and the S700v2 verifier compares
 * the two.
 */
using RENNONOR.Core.Products.S700v2.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.S700v2.Workflows {

    public class Apply700v2SettingWorkflow : ApplyDIAGSettingWorkflow {

        public Apply700v2SettingWorkflow(ApplySettingWorkflowInput input) : base(input) {
            ApplySettingTask = new ApplySettingTask();
            GetSettingsTask = new Get700v2DIAGSettingsTask();
            VerifySettingTask = new VerifySettingTask();
        }
    }
}
