/*
 * Turns a product setting into the outgoing DIAG messages that set it on a Viper device.
 * MessagesForSetting checks the setting's runtime type against a fixed list of Viper setting types
 * and builds at most one message from the matching branch. Any setting that matches no branch goes
 * to the base ApplyIOMessageSettingsTask mapping.
 */
using System.Collections.Generic;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.IOMessages.DIAG;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Viper.IOMessages.DIAG;
using RENNONOR.Core.Products.Viper.Settings;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Viper.Workflows.Tasks
{
    public class ApplySettingTask : ApplyIOMessageSettingsTask
    {
        #region Constructor
        public ApplySettingTask() : base()
        {

        }
        #endregion

        /// <summary>
        /// The if/else chain stops at the first type that matches. If a new setting type derives
        /// from one already listed, place its test above its base type, or it will get the base
        /// type's message.
        /// </summary>
        protected override List<OutgoingIOMessage> MessagesForSetting(ProductSetting setting)
        {
            List<OutgoingIOMessage> msgs = new List<OutgoingIOMessage>();

            // Level, brightness and colour branches pass the settings' Serialized values; mode and
            // enabled branches pass the value as the setting holds it.
            if (setting is StreamOutGameLevelSetting streamOutGameLevelSetting)
            {
                msgs.Add(new SetStreamOutGameLevelOutgoingMessage(streamOutGameLevelSetting.SerializedLevel));
            }
            else if (setting is StreamOutMicLevelSetting streamOutMicLevelSetting)
            {
                msgs.Add(new SetStreamOutMicLevelOutgoingMessage(streamOutMicLevelSetting.SerializedLevel));
            }
            else if (setting is MCUModeSetting mcuModeSetting)
            {
                msgs.Add(new SetMCUModeOutgoingMessage(mcuModeSetting.Mode));
            }
            else if (setting is LEDModeSetting ledModeSetting)
            {
                msgs.Add(new SetLEDModeOutgoingMessage(ledModeSetting.Mode));
            }
            else if (setting is LEDBrightnessSetting ledBrightnessSetting)
            {
                msgs.Add(new SetLEDBrightnessOutgoingMessage(ledBrightnessSetting.SerializedBrightness));
            }
            else if (setting is SurroundPresetModeSetting surroundPresetModeSetting)
            {
                msgs.Add(new SetSurroundPresetModeOutgoingMessage(surroundPresetModeSetting.Mode));
            }
            else if (setting is RENNONOR.Core.Products.Viper.Settings.LEDColorSetting ledColorSetting)
            {
                // LED colour carries red, green and blue as separate serialized components plus
                // the colour's name key.
                msgs.Add(new SetLEDColorOutgoingMessage(ledColorSetting.SerializedR, ledColorSetting.SerializedG, ledColorSetting.SerializedB, ledColorSetting.Color.NameKey));
            }
            else if (setting is MicMonitorLevelSetting micMonitorLevelSetting)
            {
                msgs.Add(new SetMicMonitorLevelOutgoingMessage(micMonitorLevelSetting.SerializedLevel));
            }
            else if (setting is TonesLevelSetting tonesLevelSetting)
            {
                msgs.Add(new SetTonesLevelOutgoingMessage(tonesLevelSetting.SerializedLevel));
            }
            else if (setting is SHHEnabledSetting shhEnabledSetting)
            {
                msgs.Add(new SetSHHEnabledOutgoingMessage(shhEnabledSetting.Enabled));
            }
            else if (setting is VoicePromptsLevelSetting voicePromptsLevelSetting)
            {
                msgs.Add(new SetVoicePromptsLevelOutgoingMessage(voicePromptsLevelSetting.SerializedLevel));
            }
            else if (setting is ChatBoostEnabledSetting chatBoostEnabledSetting)
            {
                msgs.Add(new SetChatBoostEnabledOutgoingMessage(chatBoostEnabledSetting.Enabled));
            }
            else if (setting is MicNoiseGateEnabledSetting micNoiseGateEnabledSetting)
            {
                msgs.Add(new RENNONOR.Core.Products.IOMessages.DIAG.SetMicNoiseGateEnabledOutgoingMessage(micNoiseGateEnabledSetting.Enabled));
            }
            else if (setting is GamePresetSetting gamePresetSetting)
            {
                // A custom EQ preset is sent as its three band bytes plus the EQ name key, while
                // any built-in preset is sent as the mode alone. Each band byte is the band value
                // times MaxEQBand, which is 64 unless overridden, so a band of 0.5 becomes 32.
                // Convert.ToByte throws if the product falls outside 0 to 255.
                if (gamePresetSetting.AudioPreset.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
                {
                    // Bands are passed in low, mid, high order.
                    msgs.Add(new RENNONOR.Core.Products.IOMessages.DIAG.SetGameCustomEQOutgoingMessage(gamePresetSetting.SerializedCustomEQLow, gamePresetSetting.SerializedCustomEQMid, gamePresetSetting.SerializedCustomEQHigh, gamePresetSetting.AudioPreset.CustomEQ.NameKey));
                }
                else
                {
                    msgs.Add(new SetGamePresetModeOutgoingMessage(gamePresetSetting.AudioPreset.Mode));
                }
            }
            else if (setting is StreamPresetSetting streamPresetSetting)
            {
                // Same rule as the game preset, built into the stream messages.
                if (streamPresetSetting.AudioPreset.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
                {
                    msgs.Add(new SetStreamCustomEQOutgoingMessage(streamPresetSetting.SerializedCustomEQLow, streamPresetSetting.SerializedCustomEQMid, streamPresetSetting.SerializedCustomEQHigh, streamPresetSetting.AudioPreset.CustomEQ.NameKey));
                }
                else
                {
                    msgs.Add(new SetStreamPresetModeOutgoingMessage(streamPresetSetting.AudioPreset.Mode));
                }
            }

            // An empty list means no Viper branch matched. The base result then replaces the list
            // entirely and is returned as is, even when it is empty too.
            if (msgs.Count == 0)
            {
                Logger.D("Message for setting '" + setting.GetType().Name + "' not found for Viper.  Trying base.");
                msgs = base.MessagesForSetting(setting);
            }

            return msgs;
        }
    }
}
