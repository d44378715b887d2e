/*
 * Translates one product setting into the outgoing DIAG messages that set it on an S700v2-family
 * device, then handles the replies. MessagesForSetting matches the setting's type and builds zero
 * or one message. When nothing is built, it falls back to the base task. The product input decides
 * which numeric argument the MPP remap messages carry. Replies to game preset activation wait
 * briefly before the base task processes them.
 */
using System.Collections.Generic;
using System.Threading;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.IOMessages.DIAG;
using RENNONOR.Core.Products.S700v2.IOMessages.DIAG;
using RENNONOR.Core.Products.S700v2.Quick7MPP;
using RENNONOR.Core.Products.S700v2.Settings;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;
using MicMonitorLevelSetting = RENNONOR.Core.Products.S700v2.Settings.MicMonitorLevelSetting;
using TonesLevelSetting = RENNONOR.Core.Products.S700v2.Settings.TonesLevelSetting;
using VoicePromptsLevelSetting = RENNONOR.Core.Products.S700v2.Settings.VoicePromptsLevelSetting;

namespace RENNONOR.Core.Products.S700v2.Workflows.Tasks {
    public class ApplySettingTask : ApplyIOMessageSettingsTask {


        protected override List<OutgoingIOMessage> MessagesForSetting(ProductSetting setting) {
            var msgs = new List<OutgoingIOMessage>();

            // The task input under the key "product" is cast to Product. is107 is false for any
            // product that is not a QuikMPPRXProduct.
            var product = (Product)FirstInputMatchingKey("product");
			var is107 = product is QuikMPPRXProduct && ((QuikMPPRXProduct)product).IsFW107;

            switch (setting) {
                case SHHEnabledSetting sshEnabledSetting:
                    msgs.Add(new SetSHHEnabledOutgoingMessage(sshEnabledSetting.Enabled));
                    break;
                case SHHLevelSetting sshLevelSetting:
                    msgs.Add(new SetSHHLevelOutgoingMessage(sshLevelSetting.SerializedLevel));
                    break;
                case MicMonitorEnabledSetting micMonitorEnabledSetting:
                    msgs.Add(new SetMicMonitorEnabledOutgoingMessage(micMonitorEnabledSetting.Enabled));
                    break;
                case ChatBoostEnabledSetting chatBoostEnabledSetting:
                    msgs.Add(new SetChatBoostEnabledOutgoingMessage(chatBoostEnabledSetting.Enabled));
                    break;
                case S700v2RemappableEncoderFunctionSetting encoderFunctionSetting:
                    msgs.Add(new SetS700v2RemappableEncoderFunctionOutgoingMessage(encoderFunctionSetting.Function));
                    break;
                case S700v2RemappableButtonFunctionSetting buttonFunctionSetting:
                    msgs.Add(new SetS700v2RemappableButtonFunctionOutgoingMessage(buttonFunctionSetting.Function));
                    break;
                // The second argument is 1 for PC-mode settings and 2 for console-mode settings,
                // each raised by one when is107 holds. For example, a console-mode encoder setting
                // on FW107 sends 3.
                case MPPPCModeRemappableEncoderFunctionSetting encoderFunctionSetting:
                    msgs.Add(new SetMPPRemappableEncoderFunctionOutgoingMessage(encoderFunctionSetting.Function, is107 ? 2 : 1));
                    break;
                case MPPConsoleModeRemappableEncoderFunctionSetting encoderFunctionSetting:
                    msgs.Add(new SetMPPRemappableEncoderFunctionOutgoingMessage(encoderFunctionSetting.Function, is107 ? 3 : 2));
                    break;
                case MPPPCModeRemappableButtonFunctionSetting buttonFunctionSetting:
                    msgs.Add(new SetMPPRemappableButtonFunctionOutgoingMessage(buttonFunctionSetting.Function, is107 ? 2 : 1));
                    break;
                case MPPConsoleModeRemappableButtonFunctionSetting buttonFunctionSetting:
                    msgs.Add(new SetMPPRemappableButtonFunctionOutgoingMessage(buttonFunctionSetting.Function, is107 ? 3 : 2));
                    break;
                case MicMonitorLevelSetting micMonitorLevelSetting:
                    msgs.Add(new SetMicMonitorLevelOutgoingMessage(micMonitorLevelSetting.SerializedLevel));
                    break;
                case VoicePromptsLevelSetting voicePromptsLevelSetting:
                    msgs.Add(new SetVoicePromptsLevelOutgoingMessage(voicePromptsLevelSetting.SerializedLevel));
                    break;
                case TonesLevelSetting tonesLevelSetting:
                    msgs.Add(new SetTonesLevelOutgoingMessage(tonesLevelSetting.SerializedLevel));
                    break;
                case ChatIndexSetting chatLevelSetting:
                    msgs.Add(new SetChatIndexOutgoingMessage(chatLevelSetting.SerializedIndex));
                    break;
                case GamePresetSetting gamePresetSetting:
                    // Activation sends only the mode; the custom EQ bands are ignored for this
                    // subtype.
                    if (gamePresetSetting.Subtype == GamePresetSetting.SUBTYPE.ACTIVATE) {
                        msgs.Add(new SetActiveGamePresetModeOutgoingMessage(gamePresetSetting.Mode));
                    }
                    else if (gamePresetSetting.Subtype == GamePresetSetting.SUBTYPE.STORE_CUSTOM) {
                        var high = gamePresetSetting.SerializedCustomEQHigh;
                        var mid = gamePresetSetting.SerializedCustomEQMid;
                        var low = gamePresetSetting.SerializedCustomEQLow;
                        // Storing passes 1 as the first argument and 255 as the last. The bands go
                        // in low, mid, high order, the reverse of how they are read above.
                        msgs.Add(new StoreGameCustomEQOutgoingMessage(1, gamePresetSetting.SerializedCustomEQLow, gamePresetSetting.SerializedCustomEQMid, gamePresetSetting.SerializedCustomEQHigh, 255));
                    }
                    else if (gamePresetSetting.Subtype == GamePresetSetting.SUBTYPE.PREVIEW_CUSTOM) {
                        var high = gamePresetSetting.SerializedCustomEQHigh;
                        var mid = gamePresetSetting.SerializedCustomEQMid;
                        var low = gamePresetSetting.SerializedCustomEQLow;
                        // Preview uses the same message as storing but with 0 in both the first
                        // and last arguments.
                        msgs.Add(new StoreGameCustomEQOutgoingMessage(0, gamePresetSetting.SerializedCustomEQLow, gamePresetSetting.SerializedCustomEQMid, gamePresetSetting.SerializedCustomEQHigh, 0));
                    }
                    else {
                        // An unknown subtype leaves msgs empty, so the base fallback below still
                        // gets a chance to handle the setting.
                        Logger.E($"Cannot assign GamePresetSetting with Subtype: {gamePresetSetting.Subtype}");
                    }
                    break;
            }
            // The fallback also covers any setting type not matched above. The base result
            // replaces the empty list rather than adding to it.
            if (msgs.Count == 0) { // No messages found by derived class
                Logger.D($"Message for setting '{setting.GetType().Name}' not found for S700v2.  Trying base.");
                msgs = base.MessagesForSetting(setting);
            }
            return msgs;
        }

        /// <summary>
        /// Both branches end in the same base call. Only the preset activation reply adds a 500 ms
        /// block on the calling thread before that call.
        /// </summary>
        protected override void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg) {
            if (receivedMsg is SetActiveGamePresetModeIncomingMessage) {
                // Wait for MCU to reflect active EQ updates
                Thread.Sleep(500);
                base.OnResponseReceived(receivedMsg, sentMsg);

            } else { // Some DIAG msgs have optional bit fields for various types, so always use base
                base.OnResponseReceived(receivedMsg, sentMsg);
            }

        }
    }
}
