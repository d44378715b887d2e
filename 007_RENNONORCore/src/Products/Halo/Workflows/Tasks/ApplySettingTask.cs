/*
 * Turns Halo product settings into outgoing device messages and handles their replies.
 * MessagesForSetting maps each setting type to its messages. N-band EQ settings go through
 * MessagesForNBandsSetting, which chooses messages by EQOrigin. A setting that yields no message
 * falls back to the base mapping. Replies to read-only EQ preset messages update the applied
 * setting's AdvancedEQ before base handling runs. Timeouts and mismatched replies resend the same
 * message, other failures go to the base handler, and AllResponsesReceived either finishes the
 * task or fails it with one IO error.
 */
using System.Collections.Generic;
using System.Linq;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using RENNONOR.Core.Products.Halo.Settings;
using RENNONOR.Core.Products.Halo.Settings.NBand;
using RENNONOR.Core.Products.Halo.IOMessages.DIAGNBand;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants.AUDIO_PATH;
using ChatBoostEnabledSetting = RENNONOR.Core.Products.Halo.Settings.ChatBoostEnabledSetting;
using MicMonitorLevelSetting = RENNONOR.Core.Products.Halo.Settings.MicMonitorLevelSetting;

namespace RENNONOR.Core.Products.Halo.Workflows.Tasks
{
    public class ApplySettingTask : Products.Workflows.Tasks.ApplyIOMessageSettingsTask
    {
        /// <summary>
        /// Replaces the base task's attempt limit with 5 for this task.
        /// </summary>
        public override int MaxAttempts { get { return 5; } }

        /// <inheritdoc/>
        protected override void StartExecution()
        {
            base.StartExecution();
        }

        /// <summary>
        /// Builds the message list with a type switch on the setting; most settings produce exactly
        /// one message, N-band EQ settings produce zero or more, and an empty result is replaced by
        /// the base class's list.
        /// </summary>
        protected override List<OutgoingIOMessage> MessagesForSetting(ProductSetting setting)
        {
            List<OutgoingIOMessage> msgs = new List<OutgoingIOMessage>();

            // Cases are tried top to bottom, so a setting that matches more than one listed type
            // is handled by the first matching case.
            switch (setting)
            {
                case MicMuteEnabledSetting msg:
                    msgs.Add(new SetMicMuteEnabledOutgoingMessage(msg.Enabled));
                    break;
                case ChatBoostEnabledSetting msg:
                    msgs.Add(new SetChatBoostEnabledOutgoingMessage(msg.Enabled));
                    break;
                case SHHEnabledSetting msg:
                    msgs.Add(new SetSHHEnabledOutgoingMessage(msg.Enabled));
                    break;
                case SHHLevelSetting msg:
                    // Level settings send their SerializedLevel, not a raw level, while on/off
                    // settings send Enabled.
                    msgs.Add(new SetSHHLevelOutgoingMessage(msg.SerializedLevel));
                    break;
                case MicMonitorLevelSetting msg:
                    msgs.Add(new SetMicMonitorLevelOutgoingMessage(msg.SerializedLevel));
                    break;
                case MicMonitorEnabledSetting msg:
                    msgs.Add(new SetMicMonitorEnabledOutgoingMessage(msg.Enabled));
                    break;
                case TonesLevelSetting msg:
                    msgs.Add(new SetTonesLevelOutgoingMessage(msg.SerializedLevel));
                    break;
                case VoicePromptsLevelSetting msg:
                    msgs.Add(new SetVoicePromptsLevelOutgoingMessage(msg.SerializedLevel)); 
                    break;
                case MicNoiseGateEnabledSetting msg:
                    msgs.Add(new SetMicNoiseGateEnabledOutgoingMessage(msg.Enabled)); 
                    break;
                case AutoShutoffTimeSetting msg:
                    msgs.Add(new SetAutoShutoffTimeOutgoingMessage(msg.Time));
                    break;
                case ConsoleModeRemappableEncoderFunctionSetting msg:
                    // Console and PC variants build the same message type and differ only in the
                    // MAPPING_MODE passed with the function.
                    msgs.Add(new SetRemappableEncoderFunctionOutgoingMessage(msg.Function, MAPPING_MODE.CONSOLE));
                    break;
                case PCModeRemappableEncoderFunctionSetting msg:
                    msgs.Add(new SetRemappableEncoderFunctionOutgoingMessage(msg.Function, MAPPING_MODE.PC));
                    break;
                case ConsoleModeRemappableButtonFunctionSetting msg:
                    msgs.Add(new SetRemappableButtonFunctionOutgoingMessage(msg.Function, MAPPING_MODE.CONSOLE));
                    break;
                case PCModeRemappableButtonFunctionSetting msg:
                    msgs.Add(new SetRemappableButtonFunctionOutgoingMessage(msg.Function, MAPPING_MODE.PC));
                    break;
                case ANCEnabledSetting msg:
                    msgs.Add(new SetANCEnabledOutgoingMessage(msg.Enabled));
                    break;
                case ANCLevelSetting msg:
                    msgs.Add(new SetANCLevelOutgoingMessage(msg.SerializedLevel));
                    break;
                case MicSensitivityLevelSetting msg:
                    msgs.Add(new SetMicSensitivityLevelOutgoingMessage(msg.SerializedLevel));
                    break;
                case MicNoiseGateThresholdSetting msg:
                    msgs.Add(new SetMicNoiseGateThresholdOutgoingMessage(msg.SerializedLevel));
                    break;
                case SHHPresetSetting msg:
                    msgs.Add(new SetSHHPresetOutgoingMessage(msg.Preset));
                    break;
                case TrebleBoostLevelSetting msg:
                    // Treble, bass and dialog boost take the audio path from the setting itself,
                    // whereas the EQ cases below fix it to GAME, MIC or BLUETOOTH from the
                    // AUDIO_PATH constants.
                    msgs.Add(new SetTrebleBoostLevelOutgoingMessage(msg.AudioPath, msg.SerializedLevel));
                    break;
                case BassBoostLevelSetting msg:
                    msgs.Add(new SetBassBoostLevelOutgoingMessage(msg.AudioPath, msg.SerializedLevel));
                    break;
                case DialogBoostLevelSetting msg:
                    msgs.Add(new SetDialogBoostLevelOutgoingMessage(msg.AudioPath, msg.SerializedLevel));
                    break;
                case GameChatMixLevelSetting msg:
                    msgs.Add(new SetGameChatMixLevelOutgoingMessage(msg.SerializedLevel));
                    break;
                case GameEQModeSetting msg:
                    msgs.Add(new SetEQModeOutgoingMessage(GAME, msg.Mode));
                    break;
                case GameBasicEQSetting msg:
                    // The game path uses the basic EQ preset message, while mic and Bluetooth use
                    // the read-only preset message; in every case EQ is cast to a byte.
                    msgs.Add(new SetBasicEQPresetOutgoingMessage(GAME, (byte)msg.EQ));
                    break;
                case MicEQModeSetting msg:
                    msgs.Add(new SetEQModeOutgoingMessage(MIC, msg.Mode));
                    break;
                case MicBasicEQSetting msg:
                    // Read-only preset messages are the ones whose replies OnResponseReceived
                    // copies back into the setting's AdvancedEQ.
                    msgs.Add(new SetReadOnlyEQPresetOutgoingMessage(MIC, (byte)msg.EQ));
                    break;
                case BluetoothEQModeSetting msg:
                    msgs.Add(new SetEQModeOutgoingMessage(BLUETOOTH, msg.Mode));
                    break;
                case BluetoothBasicEQSetting msg:
                    msgs.Add(new SetReadOnlyEQPresetOutgoingMessage(BLUETOOTH, (byte)msg.EQ));
                    break;
                case SaveBasicGamePresetSetting msg:
                    msgs.Add(new SaveBasicGamePresetOutgoingMessage(msg.Path, msg.GameBasicEQ));
                    break;
                case NBandEQSetting msg:
                    {
                        // This list may be empty when MessagesForNBandsSetting has already failed
                        // the task for invalid input; the empty result then reaches the base
                        // fallback below.
                        var msgsForNBandsSetting = MessagesForNBandsSetting(msg);
                        if (msgsForNBandsSetting != null && msgsForNBandsSetting.Any())
                        {
                            foreach (var _msg in msgsForNBandsSetting)
                            {
                                msgs.Add(_msg);
                            }
                        }
                    }
                    break;
                default:
                    break;
            }

            // Reached with an empty list for the default case, for an N-band setting that produced
            // nothing, and for any setting type not listed above.
            if (msgs == null || msgs.Count == 0)
            {
                Logger.D($"Message for setting '{setting.GetType().Name}' not found for Halo.  Trying base.");
                msgs = base.MessagesForSetting(setting);
            }

            // When the fallback ran, this is whatever list the base mapping returned.
            return msgs;
        }

        /// <summary>
        /// Any entry in the failed-message set fails the task with a single generic IO error marked
        /// non-terminal; with no failures the task finishes.
        /// </summary>
        protected override void AllResponsesReceived()
        {
            if (_receivedFailedMessageSet.Count > 0) // Too complex to tell which specific error failed. Return this one for now.
            {
                Error err = new Error(GetType().ToString(), Error.CODE.IO, "One or more messages failed.");
                OnFailed(err, false);
            }
            else
                OnFinished();
        }

        /// <summary>
        /// Special case for <see cref="SetReadOnlyEQPresetIncomingMessage"/> responses:
        /// the path is taken from the sent <see cref="SetReadOnlyEQPresetOutgoingMessage"/>
        /// and the applied <see cref="ReadOnlyEQModeSetting.AdvancedEQ"/> is updated
        /// from the received values before the base handling runs.
        /// </summary>
        protected override void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            if (receivedMsg is SetReadOnlyEQPresetIncomingMessage msg)
            {
                // The cast assumes the input stored under "setting" is a
                // ReadOnlyEQModeSetting; any other type throws here.
                var epreadOnlyEQModeSetting = (ReadOnlyEQModeSetting)FirstInputMatchingKey("setting");
                // The setting is updated only when it does not need verification, and only when
                // the sent message was a read-only preset request.
                if (sentMsg is SetReadOnlyEQPresetOutgoingMessage _sentMsg && !epreadOnlyEQModeSetting.NeedsVerification)
                {
                    // The path must be copied onto the reply before Equalizer is built, because
                    // Equalizer reads msg.Path.
                    msg.Path = _sentMsg.Path;
                    epreadOnlyEQModeSetting.AdvancedEQ = NBandEQSetting.Equalizer(msg.Values, msg.Path);
                    // The preset index comes from the sent message, since the reply's values are
                    // used only to build the curve.
                    epreadOnlyEQModeSetting.AdvancedEQ.Index = _sentMsg.Index;
                }
            }
            // Base handling runs for every reply, whether or not the read-only EQ update above
            // applied.
            base.OnResponseReceived(receivedMsg, sentMsg);
        }

        /// <summary>
        /// A mismatched reply or a timeout resends the same message without calling the base
        /// handler; any other code, or a null error, passes to base.OnMessageFailed.
        /// </summary>
        protected override void OnMessageFailed(OutgoingIOMessage sentMsg, Error err)
        {
            if (err != null
                && err.Code == Error.CODE.BAD_IO_MISMATCHED_RESPOND)
            {
                Logger.D(string.Format("Resending message: {0} with error {1}", sentMsg, err.Code));
                // The Descriptor may be lost in noise.  Try again.
                SendMessage(sentMsg);
            }
            else if (err != null
                && err.Code == Error.CODE.TIMEOUT)
            {
                Logger.D(string.Format("Resending message: {0} with error {1}", sentMsg, err.Code));
                // Keep going.  Maybe you get a response.
                SendMessage(sentMsg);
            }
            else
            {
                // Otherwise, sentMsg has failed and must be removed
                base.OnMessageFailed(sentMsg, err);
            }
        }

        /// <summary>
        /// Chooses messages for an N-band EQ setting by its EQOrigin; on invalid input it calls
        /// OnFailed with terminal set to true and returns the list without a message for that
        /// input.
        /// </summary>
        protected virtual List<OutgoingIOMessage> MessagesForNBandsSetting(ProductSetting setting)
        {
            List<OutgoingIOMessage> msgs = new List<OutgoingIOMessage>();

            switch (setting)
            {
                case NBandEQSetting msg:
                    {
                        // Preview sends one band, restore sends all bands, save and select act on
                        // a stored preset by index, and delete removes a preset by index.
                        switch(msg.EQOrigin)
                        {
                            case NBandEQSetting.EQ_ORIGIN.APPLY_PREVIEW:
                                {
                                    // FirstValidBand gives a pair whose Item1 is sent as the band
                                    // index and whose Item2 is the band value to serialize.
                                    var value = msg.Active.FirstValidBand(); 
                                    if (value != null)
                                    {
                                        // A null serialized band fails the task with the same
                                        // error text as a missing valid band.
                                        var serializedBand = NBandEQSetting.SerializedBand(value.Item2);
                                        if (serializedBand != null)
                                            msgs.Add(new SetActiveNBandEQValueOutgoingMessage(msg.Active.Path, value.Item1, serializedBand.Value));
                                        else //fail the task
                                        {
                                            var error = new Error(this.GetType().ToString(), Error.CODE.INVALID_VALUE, $"No valid preview bands in EQ: {msg.Active.ToString()}");
                                            OnFailed(error, true);
                                        }
                                    }
                                    else //fail the task
                                    {
                                        var error = new Error(this.GetType().ToString(), Error.CODE.INVALID_VALUE, $"No valid preview bands in EQ: {msg.Active.ToString()}");
                                        OnFailed(error, true);
                                    }
                                    break;
                                }
                            case NBandEQSetting.EQ_ORIGIN.APPLY_RESTORE:
                                {
                                    // Restore sends every band of the curve, one message each.
                                    for(int index = 0; index < msg.Active.AllBands.Length; index++)
                                    {
                                        // The loop index becomes the band byte, so a curve with 10
                                        // bands sends 10 messages for indexes 0 through 9.
                                        msgs.Add(new SetActiveNBandEQValueOutgoingMessage(msg.Active.Path, (byte)index, NBandEQSetting.SerializedBand(msg.Active.BandValueAtIndex(index)).Value));
                                    }
                                    break;
                                }
                            case NBandEQSetting.EQ_ORIGIN.APPLY_SAVE:
                                {
                                    // Saving needs both a name and an index; the name is checked
                                    // first, so when both are missing the error reports the name.
                                    if(msg.Active.Name != null)
                                        if (msg.Active.Index != null)
                                            msgs.Add(new SaveNBandEQPresetOutgoingMessage(msg.Active.Path, msg.Active.Index.Value, msg.Active.Name));
                                        else// fail the task
                                        {
                                            var error = new Error(this.GetType().ToString(), Error.CODE.INVALID_VALUE, $"Index is null trying to store EQ: {msg.Active.ToString()}");
                                            OnFailed(error, true);
                                        }
                                    else // fail the task
                                    {
                                        var error = new Error(this.GetType().ToString(), Error.CODE.INVALID_VALUE, $"Name is null trying to store EQ: {msg.Active.ToString()}");
                                        OnFailed(error, true);
                                    }
                                    break;
                                }
                            case NBandEQSetting.EQ_ORIGIN.APPLY_SELECT:
                                {
                                    // Selecting also requires a name, even though only the path
                                    // and index are sent.
                                    if(msg.Active.Name != null)
                                        if (msg.Active.Index != null)
                                            msgs.Add(new SetActiveNBandEQPresetOutgoingMessage(msg.Active.Path, msg.Active.Index.Value));
                                        else // fail the task
                                        {
                                            var error = new Error(this.GetType().ToString(), Error.CODE.INVALID_VALUE, $"Index is null trying to set EQ: {msg.Active.ToString()}");
                                            OnFailed(error, true);
                                        }
                                    else //fail the task
                                    {
                                        var error = new Error(this.GetType().ToString(), Error.CODE.INVALID_VALUE, $"Name is null trying to set EQ: {msg.Active.ToString()}");
                                        OnFailed(error, true);
                                    }
                                    break;
                                }
                            case NBandEQSetting.EQ_ORIGIN.APPLY_DELETE:
                                {
                                    // Deleting needs only the index.
                                    if (msg.Active.Index != null)
                                        msgs.Add(new DeleteNBandEQPresetOutgoingMessage(msg.Active.Path, msg.Active.Index.Value));
                                    else //fail the task
                                    {
                                        var error = new Error(this.GetType().ToString(), Error.CODE.INVALID_VALUE, $"Index is null trying to delete EQ: {msg.Active.ToString()}");
                                        OnFailed(error, true);
                                    }
                                    break;
                                }
                            default: // otherwise fail the task
                                {
                                    // Any origin not listed above fails the task and adds no
                                    // message.
                                    var error = new Error(this.GetType().ToString(), Error.CODE.INVALID_VALUE, $"Unsupported EQOrigin: {msg.EQOrigin}");
                                    OnFailed(error, true);
                                    break;
                                }
                        }
                        break;
                    }
            }
            // The list is empty after any of the failure branches above.
            return msgs;
        }

    }
}
