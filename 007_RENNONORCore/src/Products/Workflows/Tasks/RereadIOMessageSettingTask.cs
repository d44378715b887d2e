using System.Collections.Generic;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Workflows.Tasks
{
    /// <summary>
    /// Reads back the setting just applied (the "appliedSetting" input): runs the read-back task
    /// the subclass picks for it as a subtask, with this task's "product" and "endpoint" inputs,
    /// and outputs the setting that task read as "setting", for VerifySettingTask.
    /// </summary>
    public abstract class RereadIOMessageSettingTask : WorkflowTask
    {
        /// <summary>
        /// The task that reads the applied setting's type back and outputs it as "setting"; null
        /// when there is none.
        /// </summary>
        protected virtual WorkflowTask ReadbackTaskForAppliedSetting(ProductSetting appliedSetting)
        {
            return null;
        }

        protected override void StartExecution()
        {
            ProductSetting appliedSetting = FirstInputMatchingKey("appliedSetting");
            WorkflowTask readbackTask = appliedSetting != null ? ReadbackTaskForAppliedSetting(appliedSetting) : null;
            if (readbackTask == null)
            {
                var error = new Error(GetType().Name, Error.CODE.INVALID_OPERATION, string.Format("No read-back task for setting: {0}.", appliedSetting));
                OnFailed(error, true);
                return;
            }

            OnProgress(0.25f);
            foreach (var key in new[] { "product", "endpoint" })
            {
                if (InputContainsKey(key))
                {
                    readbackTask.StaticInput[key] = FirstInputMatchingKey(key);
                }
            }
            RunSubtask(readbackTask);
        }

        protected override bool CancelExecution()
        {
            return false;
        }

        /// <summary>
        /// A read-back task that read nothing hands on a null "setting", which VerifySettingTask
        /// fails.
        /// </summary>
        protected override void OnSubtaskFinished(WorkflowTask task, Dictionary<string, object> output)
        {
            base.OnSubtaskFinished(task, output);
            object setting;
            output.TryGetValue("setting", out setting);
            Output["setting"] = setting;
            OnFinished();
        }

        protected override void OnSubtaskFailed(WorkflowTask task, Error error, bool isCritical)
        {
            base.OnSubtaskFailed(task, error, isCritical);
            OnFailed(error, isCritical);
        }
    }
}
