/*
 * Parses a Viper settings response into a set of ProductSetting objects. The constructor swaps in
 * the Viper GetSettingsOutgoingMessage. Settings casts the incoming message to the Viper
 * GetSettingsIncomingMessage and builds one setting per field, and whether the game and stream
 * presets use custom EQ shapes how those two are built.
 */
using System.Collections.Generic;
using RENNONOR.Core.Products.IOMessages.DIAG;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Viper.IOMessages.DIAG;
using RENNONOR.Core.Products.Viper.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Viper.Workflows.Tasks
{
    public class GetSettingsTask : GetDIAGSettingsTask
    {
        #region Constructor
        public GetSettingsTask() : base()
        {
            GetSettingsOutgoingMessage = new RENNONOR.Core.Products.Viper.IOMessages.DIAG.GetSettingsOutgoingMessage();
        }
        #endregion

        protected override HashSet<ProductSetting> Settings(RENNONOR.Core.Products.IOMessages.DIAG.GetSettingsIncomingMessage msg)
        {
            // The cast throws InvalidCastException if the response is any other
            // GetSettingsIncomingMessage type, so this method only works with a Viper response.
            RENNONOR.Core.Products.Viper.IOMessages.DIAG.GetSettingsIncomingMessage settingsMsg = (RENNONOR.Core.Products.Viper.IOMessages.DIAG.GetSettingsIncomingMessage)msg;

            // The settings' Equals and GetHashCode decide what counts as a duplicate, so an Add
            // whose setting equals one already present is dropped without error.
            HashSet<ProductSetting> settings = new HashSet<ProductSetting>();

            settings.Add(new MicMonitorLevelSetting(settingsMsg.MicMonitorSerializedLevel));
            settings.Add(new TonesLevelSetting(settingsMsg.TonesSerializedLevel));
            settings.Add(new SHHEnabledSetting(settingsMsg.SHHEnabled));
            settings.Add(new GameChatMixSetting(settingsMsg.GameChatSerializedMix));
            settings.Add(new VoicePromptsLevelSetting(settingsMsg.VoicePromptsSerializedLevel));
            settings.Add(new ChatBoostEnabledSetting(settingsMsg.ChatBoostEnabled));
            settings.Add(new MicNoiseGateEnabledSetting(settingsMsg.MicNoiseGateEnabled));
            settings.Add(new StreamOutGameLevelSetting(settingsMsg.StreamOutGameSerializedLevel));
            settings.Add(new StreamOutMicLevelSetting(settingsMsg.StreamOutMicSerializedLevel));
            settings.Add(new MCUModeSetting(settingsMsg.MCUMode));
            settings.Add(new LEDModeSetting(settingsMsg.LEDMode));
            settings.Add(new LEDBrightnessSetting(settingsMsg.LEDSerializedBrightness));
            settings.Add(new SurroundPresetModeSetting(settingsMsg.SurroundPresetMode));

            // For custom EQ only the mode and the EQ name key go into the preset; no band values
            // are read from the response here. Otherwise the preset holds just the mode.
            if (settingsMsg.GamePresetMode == AUDIO_PRESET_MODE.CUSTOM_EQ)
            {
                settings.Add(new GamePresetSetting(new AudioPreset(settingsMsg.GamePresetMode, settingsMsg.GameCustomEQNameKey)));
            }
            else
            {
                settings.Add(new GamePresetSetting(new AudioPreset(settingsMsg.GamePresetMode)));
            }

            if (settingsMsg.StreamPresetMode == AUDIO_PRESET_MODE.CUSTOM_EQ)
            {
                settings.Add(new StreamPresetSetting(new AudioPreset(settingsMsg.StreamPresetMode, settingsMsg.StreamCustomEQNameKey)));
            }
            else
            {
                settings.Add(new StreamPresetSetting(new AudioPreset(settingsMsg.StreamPresetMode)));
            }
            // LED colour is rebuilt from its name key alone.
            settings.Add(new RENNONOR.Core.Products.Viper.Settings.LEDColorSetting(settingsMsg.LEDColorNameKey));

            return settings;
        }
    }
}
