/*
 * Applies an MCU mode setting to a product and reports the mode read back. The constructor makes
 * the four task objects, ConfigureTasks gives them their static inputs from the
 * ApplyMCUModeWorkflowInput, and CreateGraph links them into one chain. FinalOutput then takes the
 * readback from the verify task, or the requested setting when there is none.
 */
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Viper.Settings;
using RENNONOR.Core.Products.Viper.Workflows.InputOutputs;
using RENNONOR.Core.Products.Viper.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.Viper.Workflows
{
    public class ApplyMCUModeWorkflow : RENNONOR.Core.Products.Workflows.Workflow
    {
        #region Task properties
        private ApplySettingTask ApplySettingTask { get; set; }
        private AwaitHeartbeatTask AwaitHeartbeatTask { get; set; }
        private GetSettingsTask RetrieveSettingsTask { get; set; }
        private VerifySettingTask VerifySettingTask { get; set; }
        #endregion

        #region Constructor
        public ApplyMCUModeWorkflow(ApplyMCUModeWorkflowInput input) : base(input)
        {
            //Create Tasks
            ApplySettingTask = new ApplySettingTask();
            AwaitHeartbeatTask = new AwaitHeartbeatTask();
            RetrieveSettingsTask = new GetSettingsTask();
            VerifySettingTask = new VerifySettingTask();
        }
        #endregion

        protected override void CreateTasks()
        {
            base.CreateTasks();
        }

        /// <summary>
        /// Input is cast to ApplyMCUModeWorkflowInput, which is the constructor's parameter type.
        /// The same setting object goes to the apply task and, as appliedSetting, to the verify
        /// task, so the verify task checks against exactly what was sent.
        /// </summary>
        protected override void ConfigureTasks()
        {
            base.ConfigureTasks();

            //Pass settings to Tasks
            ApplyMCUModeWorkflowInput workflowInput = (ApplyMCUModeWorkflowInput)Input;

            ApplySettingTask.StaticInput["product"] = workflowInput.Product;
            ApplySettingTask.StaticInput["setting"] = workflowInput.MCUModeSetting;

            AwaitHeartbeatTask.StaticInput["product"] = workflowInput.Product;

            RetrieveSettingsTask.StaticInput["product"] = workflowInput.Product;

            VerifySettingTask.StaticInput["appliedSetting"] = workflowInput.MCUModeSetting;
        }

        protected override void CreateGraph()
        {
            // Builds a single chain, root to verify to retrieve to heartbeat to apply, with each
            // task the only child of the one before it.
            RootTask.AddChild(VerifySettingTask);
            VerifySettingTask.AddChild(RetrieveSettingsTask);
            RetrieveSettingsTask.AddChild(AwaitHeartbeatTask);
            AwaitHeartbeatTask.AddChild(ApplySettingTask);
        }

        protected override WorkflowOutput FinalOutput()
        {
            Product product = ((ApplyMCUModeWorkflowInput)Input).Product;

            MCUModeSetting returnedSetting;
            // A readback is used only when the verify task wrote readbackSetting; that value must
            // be an MCUModeSetting or the cast throws.
            if (VerifySettingTask.Output.ContainsKey("readbackSetting"))
            {
                returnedSetting = (MCUModeSetting)VerifySettingTask.Output["readbackSetting"];
            }
            //If no setting was returned, the applied setting is used...
            else
            {
                returnedSetting = ((ApplyMCUModeWorkflowInput)Input).MCUModeSetting;
            }

            return new ApplyMCUModeWorkflowOutput(product, returnedSetting);
        }
    }
}
