/*
 * Picks the task that re-reads a setting after it has been applied. Button-function, audio-preset
 * and game-mode settings each map to their own get task, and any other setting yields null.
 */
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Air.Workflows.Tasks
{
    public class ReadbackSettingTask : RereadIOMessageSettingTask
    {
        protected override WorkflowTask ReadbackTaskForAppliedSetting(ProductSetting appliedSetting)
        {
            switch (appliedSetting)
            {
                case Settings.ButtonFunctionsSetting fn:
                    return new GetButtonFunctionsTask();
                case Settings.AudioPresetSetting ap:
                    return new GetAudioPresetTask();
                case Settings.GameModeEnabledSetting em:
                    {
                        // The game-mode case blocks the calling thread for 250 ms before it
                        // returns its read-back task.
                        int delayMs = 250;
                        Logger.I($"Delaying {delayMs}ms to let device update before read-back...");
                        System.Threading.Thread.Sleep(delayMs);
                        return new GetGameModeEnabledTask();
                    }
                default:
                    return null;
            }
        }
    }
}
