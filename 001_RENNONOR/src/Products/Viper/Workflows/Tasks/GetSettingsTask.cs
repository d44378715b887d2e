/*
 * Reads a Viper product's settings. The constructor presets the outgoing get-settings request with
 * this task's response and failure handlers. Settings then turns the reply into a set of setting
 * objects: one for each plain field, plus a game preset, a stream preset and an LED color, whose
 * shape depends on the reply.
 */
using System.Collections.Generic;

using RENNONOR.Products.Settings;

using RENNONOR.Products.Viper.DIAGMessages;
using RENNONOR.Products.Viper.Settings;

namespace RENNONOR.Products.Viper.Workflows.Tasks
{
    public class GetSettingsTask : RENNONOR.Products.Workflows.Tasks.GetSettingsTask
    {
        #region Constructors

        public GetSettingsTask() : base()
        {
            GetSettingsOutgoingMessage = new GetSettingsOutgoingMessage(null, HandleMessageResponseEvent, HandleMessageFailedEvent);
        }

        #endregion

        #region Helpers

        protected override HashSet<ProductSetting> Settings(RENNONOR.Products.DIAGMessages.GetSettingsIncomingMessage msg)
        {
            // The base-typed message is cast to the narrower reply type; any other reply type
            // throws InvalidCastException here.
            var message = (GetSettingsIncomingMessage)msg;

            // Each of these thirteen settings wraps one reply field directly; the presets and the
            // LED color are added below because they need a branch or a name key.
            var settings = new HashSet<ProductSetting>
            {
                new MicMonitorLevelSetting(message.MicMonitorSerializedLevel),
                new TonesLevelSetting(message.TonesSerializedLevel),
                new SHHEnabledSetting(message.SHHEnabled),
                new GameChatMixSetting(message.GameChatSerializedMix),
                new VoicePromptsLevelSetting(message.VoicePromptsSerializedLevel),
                new ChatBoostEnabledSetting(message.ChatBoostEnabled),
                new MicNoiseGateEnabledSetting(message.MicNoiseGateEnabled),
                new StreamOutGameLevelSetting(message.StreamOutGameSerializedLevel),
                new StreamOutMicLevelSetting(message.StreamOutMicSerializedLevel),
                new MCUModeSetting(message.MCUMode),
                new LEDModeSetting(message.LEDMode),
                new LEDBrightnessSetting(message.LEDSerializedBrightness),
                new SurroundPresetModeSetting(message.SurroundPresetMode)
            };

            // The custom EQ name key is read only when the mode is CUSTOM_EQ; for any other mode
            // the preset is built from the mode alone and the key field is ignored.
            if(message.GamePresetMode == AUDIO_PRESET_MODE.CUSTOM_EQ)
            {
                settings.Add(new GamePresetSetting(new AudioPreset(message.GamePresetMode, message.GameCustomEQNameKey)));
            }
            else
            {
                settings.Add(new GamePresetSetting(new AudioPreset(message.GamePresetMode)));
            }

            if(message.StreamPresetMode == AUDIO_PRESET_MODE.CUSTOM_EQ)
            {
                settings.Add(new StreamPresetSetting(new AudioPreset(message.StreamPresetMode, message.StreamCustomEQNameKey)));
            }
            else
            {
                settings.Add(new StreamPresetSetting(new AudioPreset(message.StreamPresetMode)));
            }

            // Built from the name key alone, which is the same value VerifySettingTask compares.
            settings.Add(new LEDColorSetting(message.LEDColorNameKey));

            return settings;
        }

        #endregion
    }
}
