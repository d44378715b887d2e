/*
 * Converts the S700v2 reply to a settings request into a set of setting objects. The constructor
 * prepares the request message wired to this task's reply and failure handlers, and Settings reads
 * the reply's fields. Which volume settings are added depends on the product found under the
 * "product" input, which PollSettingsWorkflow supplies.
 */
using System.Collections.Generic;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using RENNONOR.Products.DIAGMessages.EventArgs;
using RENNONOR.Products.S700v2.DIAGMessages;
using RENNONOR.Products.S700v2.Settings;
using RENNONOR.Products.Settings;
using RENNONOR.Products.Workflows.Tasks;
using RENNONOR.Utilities;

namespace RENNONOR.Products.S700v2.Workflows.Tasks {
    public class GetSettingsTask : Products.Workflows.Tasks.GetSettingsTask {
        public GetSettingsTask() {
            GetSettingsOutgoingMessage = new GetSettingsOutgoingMessage(
                messageResponseEventHandler: HandleMessageResponseEvent,
                messageFailedEventHandler: HandleMessageFailedEvent);
        }

        protected override HashSet<ProductSetting> Settings(Products.DIAGMessages.GetSettingsIncomingMessage msg) {
            // The direct cast throws InvalidCastException if the base passes a reply of any other
            // subtype.
            var incomingMessage = (GetSettingsIncomingMessage)msg;
            Product product = FirstInputMatchingKey("product");
            var settings = new HashSet<ProductSetting>();
            settings.Add(new BatteryInfoSetting(incomingMessage.BatteryPercent, incomingMessage.IsBatteryCharging));
            settings.Add(new ConsoleConnectionSetting(incomingMessage.IsConsoleConnected));
            // An S700v2XProduct gets game and chat indexes, an S700v2PProduct a master volume, and
            // any other product neither; every setting after this block is added for all products.
            if (product is S700v2XProduct) {
                settings.Add(new GameIndexSetting(incomingMessage.GameIndex));
                // If ChatIndex does not fit in a byte, Convert.ToByte throws rather than
                // truncating.
                settings.Add(new ChatIndexSetting(System.Convert.ToByte(incomingMessage.ChatIndex)));
            }
            else if (product is S700v2PProduct) {
                settings.Add(new MasterVolumeSetting(incomingMessage.MasterVolume));
            }
            settings.Add(new SHHEnabledSetting(incomingMessage.SHHEnabled));
            settings.Add(new SHHLevelSetting(incomingMessage.SHHLevel));
            settings.Add(new MicMonitorEnabledSetting(incomingMessage.MicMonitorEnabled));
            settings.Add(new MicMonitorLevelSetting(incomingMessage.MicMonitorLevel));
            settings.Add(new ChatBoostEnabledSetting(incomingMessage.ChatBoostEnabled));
            settings.Add(new RemappableEncoderFunctionSetting(incomingMessage.RemappableEncoderFunction));
            settings.Add(new RemappableButtonFunctionSetting(incomingMessage.RemappableButtonFunction));
            settings.Add(new MicNoiseGateEnabledSetting(incomingMessage.MicNoiseGateEnabled));
            settings.Add(new VoicePromptsLevelSetting(incomingMessage.VoicePromptsLevel));
            settings.Add(new TonesLevelSetting(incomingMessage.TonesLevel));
            // Only custom EQ 1's high, mid and low are read, together with the active mode and
            // NumGameCustomEQs cast to int.
            settings.Add(new GamePresetSetting(incomingMessage.GamePresetMode, (int)incomingMessage.NumGameCustomEQs, incomingMessage.GameCustomEQ1High, incomingMessage.GameCustomEQ1Mid, incomingMessage.GameCustomEQ1Low));
            return settings;
        }
    }
}
