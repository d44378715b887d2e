/*
 * Turns a setting into the Viper outgoing message that writes it to the device. MessageForSetting
 * tests the supported setting types one after another. For a match it builds the message from the
 * setting's value and this task's response and failure handlers. Any type it doesn't match goes to
 * the base task. Game and stream presets pick between two message kinds by their audio preset
 * mode.
 */
using RENNONOR.Products.DIAGMessages;
using RENNONOR.Products.DIAGMessages.EventArgs;

using RENNONOR.Products.Settings;
using RENNONOR.Products.Workflows.Tasks;

using RENNONOR.Products.Viper.Settings;
using RENNONOR.Products.Viper.DIAGMessages;

using RENNONOR.Utilities;

namespace RENNONOR.Products.Viper.Workflows.Tasks
{
    public class ApplySettingTask : RENNONOR.Products.Workflows.Tasks.ApplySettingTask
    {
        #region Constructors

        public ApplySettingTask() : base()
        {
        }

        #endregion

        #region Implementation

        /// <summary>
        /// The first matching type pattern wins. A null setting matches none of them and reaches
        /// the fallback below, where setting.GetType() throws NullReferenceException.
        /// </summary>
        protected override OutgoingDIAGMessage MessageForSetting(ProductSetting setting)
        {
            OutgoingDIAGMessage message;

            if (setting is StreamOutGameLevelSetting streamOutGameLevelSetting)
            {
                // Level, brightness and color settings send their Serialized values, not the raw
                // ones; mode settings send Mode, and on/off settings send Enabled as is.
                message = new SetStreamOutGameLevelOutgoingMessage(null, HandleMessageResponseEvent, HandleMessageFailedEvent, streamOutGameLevelSetting.SerializedLevel);
            }
            else if (setting is StreamOutMicLevelSetting streamOutMicLevelSetting)
            {
                message = new SetStreamOutMicLevelOutgoingMessage(null, HandleMessageResponseEvent, HandleMessageFailedEvent, streamOutMicLevelSetting.SerializedLevel);
            }
            else if (setting is MCUModeSetting mcuModeSetting)
            {
                message = new SetMCUModeOutgoingMessage(null, HandleMessageResponseEvent, HandleMessageFailedEvent, mcuModeSetting.Mode);
            }
            else if (setting is LEDModeSetting ledModeSetting)
            {
                message = new SetLEDModeOutgoingMessage(null, HandleMessageResponseEvent, HandleMessageFailedEvent, ledModeSetting.Mode);
            }
            else if (setting is LEDBrightnessSetting ledBrightnessSetting)
            {
                message = new SetLEDBrightnessOutgoingMessage(null, HandleMessageResponseEvent, HandleMessageFailedEvent, ledBrightnessSetting.SerializedBrightness);
            }
            else if (setting is SurroundPresetModeSetting surroundPresetModeSetting)
            {
                message = new SetSurroundPresetModeOutgoingMessage(null, HandleMessageResponseEvent, HandleMessageFailedEvent, surroundPresetModeSetting.Mode);
            }
            else if (setting is LEDColorSetting ledColorSetting)
            {
                // The three serialized channels go out together with the color's name key;
                // VerifySettingTask later compares only that name key.
                message = new SetLEDColorOutgoingMessage(null, HandleMessageResponseEvent, HandleMessageFailedEvent, ledColorSetting.SerializedR, ledColorSetting.SerializedG, ledColorSetting.SerializedB, ledColorSetting.Color.NameKey);
            }
            else if (setting is MicMonitorLevelSetting micMonitorLevelSetting)
            {
                message = new SetMicMonitorLevelOutgoingMessage(null, HandleMessageResponseEvent, HandleMessageFailedEvent, micMonitorLevelSetting.SerializedLevel);
            }
            else if (setting is TonesLevelSetting tonesLevelSetting)
            {
                message = new SetTonesLevelOutgoingMessage(null, HandleMessageResponseEvent, HandleMessageFailedEvent, tonesLevelSetting.SerializedLevel);
            }
            else if(setting is SHHEnabledSetting shhEnabledSetting)
            {
                message = new SetSHHEnabledOutgoingMessage(null, HandleMessageResponseEvent, HandleMessageFailedEvent, shhEnabledSetting.Enabled);
            }
            else if(setting is VoicePromptsLevelSetting voicePromptsLevelSetting)
            {
                message = new SetVoicePromptsLevelOutgoingMessage(null, HandleMessageResponseEvent, HandleMessageFailedEvent, voicePromptsLevelSetting.SerializedLevel);
            }
            else if(setting is ChatBoostEnabledSetting chatBoostEnabledSetting)
            {
                message = new SetChatBoostEnabledOutgoingMessage(null, HandleMessageResponseEvent, HandleMessageFailedEvent, chatBoostEnabledSetting.Enabled);
            }
            else if(setting is MicNoiseGateEnabledSetting micNoiseGateEnabledSetting)
            {
                message = new SetMicNoiseGateEnabledOutgoingMessage(null, HandleMessageResponseEvent, HandleMessageFailedEvent, micNoiseGateEnabledSetting.Enabled);
            }
            else if(setting is GamePresetSetting gamePresetSetting)
            {
                // A game preset in CUSTOM_EQ mode sends its serialized low, mid and high EQ values
                // with the EQ's name key; any other mode sends only the mode. For example, a
                // preset whose mode is CUSTOM_EQ never produces a
                // SetGamePresetModeOutgoingMessage.
                if(gamePresetSetting.AudioPreset.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
                {
                    message = new SetGameCustomEQOutgoingMessage(null, HandleMessageResponseEvent, HandleMessageFailedEvent, gamePresetSetting.SerializedCustomEQLow, gamePresetSetting.SerializedCustomEQMid, gamePresetSetting.SerializedCustomEQHigh, gamePresetSetting.AudioPreset.CustomEQ.NameKey);
                }
                else
                {
                    message = new SetGamePresetModeOutgoingMessage(null, HandleMessageResponseEvent, HandleMessageFailedEvent, gamePresetSetting.AudioPreset.Mode);
                }
            }
            else if(setting is StreamPresetSetting streamPresetSetting)
            {
                // Same split as the game preset, using the stream custom-EQ and stream preset-mode
                // messages.
                if(streamPresetSetting.AudioPreset.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
                {
                    message = new SetStreamCustomEQOutgoingMessage(null, HandleMessageResponseEvent, HandleMessageFailedEvent, streamPresetSetting.SerializedCustomEQLow, streamPresetSetting.SerializedCustomEQMid, streamPresetSetting.SerializedCustomEQHigh, streamPresetSetting.AudioPreset.CustomEQ.NameKey);
                }
                else
                {
                    message = new SetStreamPresetModeOutgoingMessage(null, HandleMessageResponseEvent, HandleMessageFailedEvent, streamPresetSetting.AudioPreset.Mode);
                }
            }
            else
            {
                // Null marks an unmatched type. GameChatMixSetting, which the Viper
                // GetSettingsTask produces, has no branch above, so it ends up here and goes to
                // the base task.
                message = null;
            }

            if(message == null)
            {
                Logger.D("Message for setting '" + setting.GetType().Name + "' not found for Viper.  Trying base.");

                // The base result is returned unchanged.
                message = base.MessageForSetting(setting);
            }

            return message;
        }

        #endregion
    }
}
