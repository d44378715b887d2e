using System.Collections.Generic;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.S700v1.IOMessages.DIAG;
using RENNONOR.Core.Products.S700v1.Settings;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;
using GamePresetSetting = RENNONOR.Core.Products.Viper.Settings.GamePresetSetting;

namespace RENNONOR.Core.Products.S700v1.Workflows.Tasks
{
    public class ApplySettingTask : ApplyIOMessageSettingsTask
    {
        /// <summary>
        /// Maps one setting to the S700v1 message that applies it; unknown types go to the base
        /// mapping.
        /// </summary>
        protected override List<OutgoingIOMessage> MessagesForSetting(ProductSetting setting)
        {
            var msgs = new List<OutgoingIOMessage>();

            switch (setting)
            {
                case SHHEnabledSetting shhEnabledSetting:
                    msgs.Add(new SetSHHEnabledOutgoingMessage(shhEnabledSetting.Enabled));
                    break;
                case MicMonitorLevelSetting micMonitorLevelSetting:
                    msgs.Add(new SetMicMonitorLevelOutgoingMessage(micMonitorLevelSetting.SerializedLevel));
                    break;
                case ChatBoostEnabledSetting chatBoostEnabledSetting:
                    msgs.Add(new SetChatBoostEnabledOutgoingMessage(chatBoostEnabledSetting.Enabled));
                    break;
                case ActiveVoiceCancellationEnabledSetting avcEnabledSetting:
                    msgs.Add(new SetActiveVoiceCancellationEnabledOutgoingMessage(avcEnabledSetting.Enabled));
                    break;
                case MicNoiseGateEnabledSetting micNoiseGateEnabledSetting:
                    msgs.Add(new SetMicNoiseGateEnabledOutgoingMessage(micNoiseGateEnabledSetting.Enabled));
                    break;
                case VoicePromptsLevelSetting voicePromptsLevelSetting:
                    msgs.Add(new SetVoicePromptsLevelOutgoingMessage(voicePromptsLevelSetting.SerializedLevel));
                    break;
                case TonesLevelSetting tonesLevelSetting:
                    msgs.Add(new SetTonesLevelOutgoingMessage(tonesLevelSetting.SerializedLevel));
                    break;
                case GamePresetSetting gamePresetSetting:
                    msgs.Add(new SetGamePresetModeOutgoingMessage(gamePresetSetting.Mode));
                    break;
                case SurroundPresetModeSetting surroundPresetModeSetting:
                    msgs.Add(new SetSurroundPresetModeOutgoingMessage(surroundPresetModeSetting.Mode));
                    break;
            }
            if (msgs.Count == 0)
            {
                Logger.D($"Message for setting '{setting.GetType().Name}' not found for S700v1.  Trying base.");
                msgs = base.MessagesForSetting(setting);
            }
            return msgs;
        }
    }
}
