/*
 * Reads S700v2 settings. The constructor makes the S700v2 request the message to send, and
 * Settings turns the parsed reply into a set of product settings. Which level settings are
 * included depends on the product input: X products get game and chat indices, P products get
 * master volume, and other products get neither. Battery, console, SHH, mic, chat boost, prompt,
 * tone and game preset values are always included.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Products.IOMessages.DIAG;
using RENNONOR.Core.Products.S700v2.IOMessages.DIAG;
using RENNONOR.Core.Products.S700v2.Settings;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;
using MicMonitorLevelSetting = RENNONOR.Core.Products.S700v2.Settings.MicMonitorLevelSetting;
using TonesLevelSetting = RENNONOR.Core.Products.S700v2.Settings.TonesLevelSetting;
using VoicePromptsLevelSetting = RENNONOR.Core.Products.S700v2.Settings.VoicePromptsLevelSetting;

namespace RENNONOR.Core.Products.S700v2.Workflows.Tasks {
    public class Get700v2DIAGSettingsTask : GetDIAGSettingsTask {

        public Get700v2DIAGSettingsTask() : base() {
            GetSettingsOutgoingMessage = new Get700v2SettingsOutgoingMessage();
        }


        protected override HashSet<ProductSetting> Settings(GetSettingsIncomingMessage msg) {
            // The cast throws if the base task hands over a reply of another type.
            var msg700v2 = (Get700v2SettingsIncomingMessage)msg;
            var product = (Product)FirstInputMatchingKey("product");
            var settings = new HashSet<ProductSetting>();

            settings.Add(new BatteryInfoSetting(msg700v2.BatteryPercent, msg700v2.IsBatteryCharging));
            settings.Add(new ConsoleConnectionSetting(msg700v2.IsConsoleConnected));

            if (product is S700v2XProduct) {
                settings.Add(new GameIndexSetting(msg700v2.GameIndex));
                // Convert.ToByte throws rather than wraps when ChatIndex does not fit a byte, and
                // nothing here catches it.
                settings.Add(new ChatIndexSetting(Convert.ToByte(msg700v2.ChatIndex)));
            }
            else if (product is S700v2PProduct) {
                settings.Add(new MasterVolumeSetting(msg700v2.MasterVolume));
            }
            settings.Add(new SHHEnabledSetting(msg700v2.SHHEnabled));
            settings.Add(new SHHLevelSetting(msg700v2.SHHLevel));
            settings.Add(new MicMonitorEnabledSetting(msg700v2.MicMonitorEnabled));
            settings.Add(new MicMonitorLevelSetting(msg700v2.MicMonitorLevel));
            settings.Add(new ChatBoostEnabledSetting(msg700v2.ChatBoostEnabled));
            // If the encoder setting throws, the button setting is skipped too. If only the button
            // setting throws, the encoder setting stays in the set.
            try {
                settings.Add(new S700v2RemappableEncoderFunctionSetting(msg700v2.RemappableEncoderFunction));
                settings.Add(new S700v2RemappableButtonFunctionSetting(msg700v2.RemappableButtonFunction));
            }
            catch (Exception) { } // Ignore older firmware 
            settings.Add(new MicNoiseGateEnabledSetting(msg700v2.MicNoiseGateEnabled));
            settings.Add(new VoicePromptsLevelSetting(msg700v2.VoicePromptsLevel));
            settings.Add(new TonesLevelSetting(msg700v2.TonesLevel));
            // Only the first custom EQ slot's bands are read, along with the count of custom EQs.
            settings.Add(new GamePresetSetting(msg700v2.GamePresetMode, msg700v2.NumGameCustomEQs, msg700v2.GameCustomEQ1High, msg700v2.GameCustomEQ1Mid, msg700v2.GameCustomEQ1Low));
            return settings;
        }

    }
}
