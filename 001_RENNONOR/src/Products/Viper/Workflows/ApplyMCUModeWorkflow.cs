/*
 * Applies an MCU mode setting to a product and reports the resulting mode. The constructor creates
 * four tasks. Setup copies the product and the requested setting from the workflow input into the
 * tasks' static inputs and nests the tasks in one chain under the root task. FinalOutput builds
 * the result from the verify task's output, or from the requested setting when that output is
 * missing.
 */
using RENNONOR.Products.Workflows;
using RENNONOR.Products.Workflows.InputOutputs;

using RENNONOR.Products.Viper.Settings;
using RENNONOR.Products.Viper.Workflows.InputOutputs;
using RENNONOR.Products.Viper.Workflows.Tasks;

namespace RENNONOR.Products.Viper.Workflows
{
    public class ApplyMCUModeWorkflow : Workflow
    {

        #region Tasks

        private ApplySettingTask ApplySettingTask { get; set; }

        private AwaitHeartbeatTask AwaitHeartbeatTask { get; set; }

        private GetSettingsTask RetrieveSettingsTask { get; set; }

        private VerifySettingTask VerifySettingTask { get; set; }

        #endregion

        public ApplyMCUModeWorkflow(ApplyMCUModeWorkflowInput input) : base(input)
        {
            ApplySettingTask = new ApplySettingTask();
            AwaitHeartbeatTask = new AwaitHeartbeatTask();
            RetrieveSettingsTask = new GetSettingsTask();
            VerifySettingTask = new VerifySettingTask();
        }

        #region Workflow Implementation

        protected override void Setup()
        {
            var input = (ApplyMCUModeWorkflowInput)Input;

            // The keys "product", "setting" and "appliedSetting" must match the names the tasks
            // look up; the heartbeat task, for one, fails with "No 'product' input." when it finds
            // no "product".
            ApplySettingTask.StaticInput["product"] = input.Product;
            ApplySettingTask.StaticInput["setting"] = input.MCUModeSetting;

            AwaitHeartbeatTask.StaticInput["product"] = input.Product;
            
            RetrieveSettingsTask.StaticInput["product"] = input.Product;

            VerifySettingTask.StaticInput["appliedSetting"] = input.MCUModeSetting;

            // Each task becomes the only child of the one before it: root, verify, retrieve,
            // heartbeat, apply. The verify task gets no product, only the setting to compare.
            RootTask.AddChild(VerifySettingTask);
            VerifySettingTask.AddChild(RetrieveSettingsTask);
            RetrieveSettingsTask.AddChild(AwaitHeartbeatTask);
            AwaitHeartbeatTask.AddChild(ApplySettingTask);
        }

        protected override WorkflowOutput FinalOutput()
        {
            Product product = ((ApplyMCUModeWorkflowInput)Input).Product;

            MCUModeSetting mcuModeSetting;
            // If verify left no "returnedSetting", the output carries the requested mode, so it
            // shows the input rather than a value read back from the device.
            if (VerifySettingTask.Output.ContainsKey("returnedSetting"))
            {
                mcuModeSetting = VerifySettingTask.Output["returnedSetting"];
            }
            else
            {
                mcuModeSetting = ((ApplyMCUModeWorkflowInput)Input).MCUModeSetting;
            }

            var output = new ApplyMCUModeWorkflowOutput(product, mcuModeSetting);

            return output;
        }

        #endregion
    }
}
