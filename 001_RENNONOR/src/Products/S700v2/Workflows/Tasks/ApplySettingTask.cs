/*
 * Turns one S700v2 setting into the outgoing message that writes it to the product, choosing by
 * the setting's runtime type. Every message is built with this task's HandleMessageResponseEvent
 * and HandleMessageFailedEvent, so replies and failures reach the same handlers whatever was sent.
 * Types without a case here, and game presets with an unknown subtype, leave msg null and are
 * handed to the base implementation, whose answer is returned.
 */
using RENNONOR.Products.S700v2.DIAGMessages;
using RENNONOR.Products.S700v2.Settings;
using RENNONOR.Products.Settings;
using RENNONOR.Products.Workflows.Tasks;
using RENNONOR.Utilities;

namespace RENNONOR.Products.S700v2.Workflows.Tasks {
    public class ApplySettingTask : Products.Workflows.Tasks.ApplySettingTask {
        public ApplySettingTask() {
        }

        /// <summary>
        /// Each branch below sets msg, either to a message or to null, so the null check after the
        /// switch covers every path.
        /// </summary>
        protected override Products.DIAGMessages.OutgoingDIAGMessage MessageForSetting(ProductSetting setting) {
            Products.DIAGMessages.OutgoingDIAGMessage msg;
            switch (setting) {
                // On/off settings pass their Enabled flag straight through, while the level
                // settings further down pass SerializedLevel, the serialized form of the level
                // rather than its normalized float.
                case SHHEnabledSetting setSHHEnabled: {
                        msg = new SetSHHEnabledOutgoingMessage(messageResponseEventHandler: HandleMessageResponseEvent,
                            messageFailedEventHandler: HandleMessageFailedEvent,
                            enabled: setSHHEnabled.Enabled);
                        break;
                    }

                case SHHLevelSetting setSHHLevel: {
                        msg = new SetSHHLevelOutgoingMessage(messageResponseEventHandler: HandleMessageResponseEvent,
                            messageFailedEventHandler: HandleMessageFailedEvent,
                            level: setSHHLevel.SerializedLevel);
                        break;
                    }

                case MicMonitorEnabledSetting setMicMonitorEnabled: {
                        msg = new SetMicMonitorEnabledOutgoingMessage(
                            messageResponseEventHandler: HandleMessageResponseEvent,
                            messageFailedEventHandler: HandleMessageFailedEvent,
                            enabled: setMicMonitorEnabled.Enabled);
                        break;
                    }

                case ChatBoostEnabledSetting setChatBoostEnabled: {
                        msg = new SetChatBoostEnabledOutgoingMessage(
                            messageResponseEventHandler: HandleMessageResponseEvent,
                            messageFailedEventHandler: HandleMessageFailedEvent,
                            enabled: setChatBoostEnabled.Enabled);
                        break;
                    }

                // Remap settings send the chosen function value itself; these are the same enums
                // S700v2XProduct lists as remappable.
                case RemappableEncoderFunctionSetting setRemappableEncoderFunction: {
                        msg = new SetRemappableEncoderFunctionOutgoingMessage(
                            messageResponseEventHandler: HandleMessageResponseEvent,
                            messageFailedEventHandler: HandleMessageFailedEvent,
                            function: setRemappableEncoderFunction.Function);
                        break;
                    }

                case RemappableButtonFunctionSetting setRemappableButtonFunction: {
                        msg = new SetRemappableButtonFunctionOutgoingMessage(
                            messageResponseEventHandler: HandleMessageResponseEvent,
                            messageFailedEventHandler: HandleMessageFailedEvent,
                            function: setRemappableButtonFunction.Function);
                        break;
                    }

                case MicMonitorLevelSetting setMicMonitorLevel: {
                        msg = new SetMicMonitorLevelOutgoingMessage(
                            messageResponseEventHandler: HandleMessageResponseEvent,
                            messageFailedEventHandler: HandleMessageFailedEvent,
                            level: setMicMonitorLevel.SerializedLevel);
                        break;
                    }

                case VoicePromptsLevelSetting setVoicePromptsLevel: {
                        msg = new SetVoicePromptsLevelOutgoingMessage(
                            messageResponseEventHandler: HandleMessageResponseEvent,
                            messageFailedEventHandler: HandleMessageFailedEvent,
                            level: setVoicePromptsLevel.SerializedLevel);
                        break;
                    }

                case TonesLevelSetting setTonesLevel: {
                        msg = new SetTonesLevelOutgoingMessage(
                            messageResponseEventHandler: HandleMessageResponseEvent,
                            messageFailedEventHandler: HandleMessageFailedEvent,
                            level: setTonesLevel.SerializedLevel);
                        break;
                    }

                // The chat index is sent as SerializedIndex; GetSettingsTask builds
                // ChatIndexSetting from the reply, and S700v2XProduct creates one when ChatLevel
                // changes.
                case ChatIndexSetting setChatIndex: {
                        msg = new SetChatIndexOutgoingMessage(
                            messageResponseEventHandler: HandleMessageResponseEvent,
                            messageFailedEventHandler: HandleMessageFailedEvent,
                            index: setChatIndex.SerializedIndex);
                        break;
                    }

                // A game preset maps to a different message per Subtype; the break after the inner
                // switch ends this outer case.
                case GamePresetSetting gamePresetSetting: {
                        switch (gamePresetSetting.Subtype) {
                            case GamePresetSetting.SUBTYPE.ACTIVATE: {
                                    // ACTIVATE only selects the active preset Mode; no custom EQ
                                    // levels are sent.
                                    msg = new SetActiveGamePresetModeOutgoingMessage(
                                        messageResponseEventHandler: HandleMessageResponseEvent,
                                        messageFailedEventHandler: HandleMessageFailedEvent,
                                        mode: gamePresetSetting.Mode);
                                    break;
                                }

                            case GamePresetSetting.SUBTYPE.STORE_CUSTOM: {
                                    // These three locals only feed the debug log; the message
                                    // reads the same serialized properties again and takes them in
                                    // low, mid, high order, the reverse of the log.
                                    var serializedHigh = gamePresetSetting.SerializedCustomEQHigh;
                                    var serializedMid = gamePresetSetting.SerializedCustomEQMid;
                                    var serializedLow = gamePresetSetting.SerializedCustomEQLow;
                                    Logger.D($"APPLY STORE_CUSTOM FLOAT:\nhigh: {gamePresetSetting.GameCustomEQ.High}\nmid: {gamePresetSetting.GameCustomEQ.Mid}\nlow: {gamePresetSetting.GameCustomEQ.Low}");
                                    Logger.D($"APPLY STORE_CUSTOM:\nserializedHigh: {serializedHigh}\nserializedMid: {serializedMid}\nserializedLow: {serializedLow}");
                                    // STORE_CUSTOM writes to EQ index 1; VerifySettingTask later
                                    // checks it by comparing all three serialized levels with what
                                    // is read back.
                                    msg = new StoreGameCustomEQOutgoingMessage(
                                        messageResponseEventHandler: HandleMessageResponseEvent,
                                        messageFailedEventHandler: HandleMessageFailedEvent,
                                        eqIndex: 1,
                                        lowLevel: gamePresetSetting.SerializedCustomEQLow,
                                        midLevel: gamePresetSetting.SerializedCustomEQMid,
                                        highLevel: gamePresetSetting.SerializedCustomEQHigh,
                                        numEQsAvailable: 0xFF);
                                    break;
                                }

                            case GamePresetSetting.SUBTYPE.PREVIEW_CUSTOM: {
                                    var serializedHigh = gamePresetSetting.SerializedCustomEQHigh;
                                    var serializedMid = gamePresetSetting.SerializedCustomEQMid;
                                    var serializedLow = gamePresetSetting.SerializedCustomEQLow;
                                    Logger.D($"APPLY PREVIEW_CUSTOM:\nserializedHigh: {serializedHigh}\nserializedMid: {serializedMid}\nserializedLow: {serializedLow}");
                                    // The preview sends the same three levels with a different
                                    // numEQsAvailable value; VerifySettingTask accepts it without
                                    // comparing anything.
                                    msg = new StoreGameCustomEQOutgoingMessage(
                                        messageResponseEventHandler: HandleMessageResponseEvent,
                                        messageFailedEventHandler: HandleMessageFailedEvent,
                                        eqIndex: 0, // 0 indicates PREVIEW
                                        lowLevel: gamePresetSetting.SerializedCustomEQLow,
                                        midLevel: gamePresetSetting.SerializedCustomEQMid,
                                        highLevel: gamePresetSetting.SerializedCustomEQHigh,
                                        numEQsAvailable: 0x00);
                                    break;
                                }

                            default: {
                                    // An unknown Subtype is logged as an error and leaves msg
                                    // null, so it also goes to the base lookup below.
                                    Logger.E($"Cannot assign {nameof(GamePresetSetting)} with {nameof(gamePresetSetting.Subtype)}: {gamePresetSetting.Subtype}");
                                    msg = null;
                                    break;
                                }
                        }

                        break;
                    }

                // Settings with no case here, for example GameIndexSetting or
                // MicNoiseGateEnabledSetting, which GetSettingsTask does read, get null and go to
                // the base.
                default: {
                        msg = null;
                        break;
                    }
            }

            // Falling back to base.MessageForSetting means shared setting types need no case here;
            // whatever the base returns, null included, is returned as is.
            if (msg == null) {
                Logger.D($"Message for setting '{setting.GetType().Name}' not found for S700v2.  Trying base.");
                msg = base.MessageForSetting(setting);
            }

            return msg;
        }
    }
}
