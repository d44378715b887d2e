/*
 * Checks the ButtonFunctionsSetting given as input and forwards it as the 'setting' output when it
 * is valid. When it is invalid, the task runs an ApplySettingTask subtask that writes the
 * defaults. MP firmware skips the check and finishes without setting any output. After the
 * subtask, the output is the defaults if it finished, or the original setting if it failed. Both
 * outcomes finish this task, so only a missing product input fails it.
 */
using System.Collections.Generic;
using RENNONOR.Core.Products.Air.Settings;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Air.Workflows.Tasks
{
    public class SanitizeButtonFunctionsTask : WorkflowTask
    {
        protected override void StartExecution()
        {
            Logger.D();

            AirPearlProduct product = (AirPearlProduct)FirstInputMatchingKey("product");
            if (product != null)
            {
                if (product.IsFirmwareMP)
                {
                    Logger.I("Firmware is MP. Skipping task.");
                    OnFinished();
                    return;
                }

                // The explicit cast throws if the 'setting' input holds some other type.
                ButtonFunctionsSetting fn = (ButtonFunctionsSetting)FirstInputMatchingKey("setting");
                if (fn.Functions.IsValid())
                {
                    Output["setting"] = fn;
                    OnFinished();
                    return;
                }

                Logger.W("Invalid button configuration detected!  Applying defaults...");

                ApplySettingTask subtask = new ApplySettingTask();
                // The subtask receives the product straight from StaticInput rather than the value
                // found by FirstInputMatchingKey.
                subtask.StaticInput["product"] = StaticInput["product"];
                subtask.StaticInput["setting"] = new ButtonFunctionsSetting(ButtonFunctions.DefaultButtonFunctions());

                RunSubtask(subtask);
            }
            else
            {
                Error err = new Error(GetType().Name, Error.CODE.INCONSISTENT_STATE, "'Product' input is null.");
                Logger.W($"error: {err}");
                OnFailed(err, true);
            }
        }

        protected override void OnSubtaskFinished(WorkflowTask task, Dictionary<string, object> output)
        {
            Output["setting"] = new ButtonFunctionsSetting(ButtonFunctions.DefaultButtonFunctions());
            OnFinished();
        }

        protected override void OnSubtaskFailed(WorkflowTask task, Error error, bool terminal)
        {
            // A failed write still finishes this task and forwards the unchanged, invalid setting.
            Output["setting"] = (ButtonFunctionsSetting)FirstInputMatchingKey("setting");
            OnFinished();
        }
    }
}
