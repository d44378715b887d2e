using System.Collections.Generic;
using RENNONOR.Core.Products.S700v1.Settings;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Viper;
using RENNONOR.Core.Products.Workflows.Tasks;
using GamePresetSetting = RENNONOR.Core.Products.Viper.Settings.GamePresetSetting;
using S700v1GetSettingsIncomingMessage = RENNONOR.Core.Products.S700v1.IOMessages.DIAG.GetSettingsIncomingMessage;
using S700v1GetSettingsOutgoingMessage = RENNONOR.Core.Products.S700v1.IOMessages.DIAG.GetSettingsOutgoingMessage;

namespace RENNONOR.Core.Products.S700v1.Workflows.Tasks
{
    public class GetS700v1SettingsTask : GetDIAGSettingsTask
    {
        public GetS700v1SettingsTask() : base()
        {
            GetSettingsOutgoingMessage = new S700v1GetSettingsOutgoingMessage();
        }

        /// <summary>
        /// Builds the setting set from one S700v1 settings reply; only the PlayStation model has a
        /// surround mode. The cast throws if another reply type arrives.
        /// </summary>
        protected override HashSet<ProductSetting> Settings(Products.IOMessages.DIAG.GetSettingsIncomingMessage msg)
        {
            var s700v1Msg = (S700v1GetSettingsIncomingMessage)msg;
            var product = (Product)FirstInputMatchingKey("product");
            var settings = new HashSet<ProductSetting>();

            settings.Add(new SHHEnabledSetting(s700v1Msg.SHHEnabled));
            settings.Add(new MicMonitorLevelSetting(s700v1Msg.MicMonitorLevel));
            settings.Add(new ChatBoostEnabledSetting(s700v1Msg.ChatBoostEnabled));
            settings.Add(new ActiveVoiceCancellationEnabledSetting(s700v1Msg.ActiveVoiceCancellationEnabled));
            settings.Add(new MicNoiseGateEnabledSetting(s700v1Msg.MicNoiseGateEnabled));
            settings.Add(new VoicePromptsLevelSetting(s700v1Msg.VoicePromptsLevel));
            settings.Add(new TonesLevelSetting(s700v1Msg.TonesLevel));
            settings.Add(new GamePresetSetting(new AudioPreset(s700v1Msg.GamePresetMode)));
            if (product is S700v1PProduct)
            {
                settings.Add(new SurroundPresetModeSetting(s700v1Msg.SurroundPresetMode));
            }
            return settings;
        }
    }
}
