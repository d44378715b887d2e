/*
 * Reads headset settings from the device as a DIAG workflow task and turns the replies into a set
 * of ProductSetting objects. Three flags choose the mode and are tested in the order loading,
 * polling, readback, so the first true flag wins. In polling mode the base settings task handles
 * the whole exchange. In loading mode the task first fetches ten saved N-band EQ presets for each
 * of the game, mic and Bluetooth paths, then the live EQ of each path, and only then starts the
 * base settings request. In readback mode it re-reads one preset or live EQ after an apply and
 * puts it in Output["settings"]. StartExecution, OnResponseReceived and Settings all branch on the
 * same flags, so the flags must stay unchanged from sending to receiving.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RENNONOR.Core.Products;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;
using RENNONOR.Core.Products.Halo.IOMessages.NBAND;
using Constants = RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using RENNONOR.Core.Products.Halo.Settings;
using RENNONOR.Core.Products.Halo.Settings.NBand;

namespace RENNONOR.Core.Products.Halo.Workflows.Tasks.NBands
{
    /// <summary>
    /// Builds on the base DIAG settings task, reached through base.StartExecution and
    /// base.OnResponseReceived; Settings is the override that turns a settings reply into
    /// ProductSetting objects.
    /// </summary>
    public class GetSettingsTask_cp : Products.Workflows.Tasks.GetDIAGSettingsTask
    {
        // Constants
        private const int NUM_SAVED_EQS = 10;

        // Members
        private bool _loading = false;
        /// <summary>
        /// Mode flags, also read by OnResponseReceived and Settings; StartExecution resets all
        /// three on each run.
        /// </summary>
        private bool _polling = false;
        private bool _readbackNBand = false;

        /// <summary>
        /// The setting whose application is being read back. Readback mode casts it to
        /// NBandEQSetting and uses its EQOrigin, Active.Path and Active.Index to choose both the
        /// request and the type of the result.
        /// </summary>
        private ProductSetting _appliedSetting;

        /// <summary>
        /// Loading-mode reply buffers, with one slot per saved preset index (0 to NUM_SAVED_EQS -
        /// 1) for each path. A null slot means that reply has not arrived yet, which is how
        /// AllSavedEQMessagesReceived detects completion.
        /// </summary>
        private GetNBandEQPresetIncomingMessage[] _gameSavedEQIncomingMessages = null;
        private GetNBandEQPresetIncomingMessage[] _micSavedEQIncomingMessages = null;
        private GetNBandEQPresetIncomingMessage[] _bluetoothSavedEQIncomingMessages = null;

        /// <summary>
        /// Live EQ replies, indexed by the audio path cast to byte; with three slots, GAME, MIC and
        /// BLUETOOTH must have the values 0, 1 and 2.
        /// </summary>
        private GetActiveNBandEQValuesIncomingMessage[] _liveEQValuesIncomingMessages = null;

        /// <summary>
        /// Sets the base task's settings request for this instance; in loading mode
        /// OnResponseReceived recognises the settings reply by this sent message's type.
        /// </summary>
        public GetSettingsTask_cp()
        {
            // Initialize messages
            GetSettingsOutgoingMessage = new GetSettingsOutgoingMessage();
        }

        // IWorkflowTask
        protected override double TimeoutInterval { get { return 15000.0; } }

        /// <summary>
        /// Resets the flags and then dispatches on them. As written it sets _polling true and
        /// _loading false, so the call goes to base.StartExecution.
        /// </summary>
        protected override void StartExecution()
        {
            Logger.T("");

            // Init
            _polling = true;
            _loading = false;
            _readbackNBand = false;

            // Loading allocates fresh buffers before sending, so slots filled in an earlier run
            // cannot make the completeness checks pass early. The 30 preset requests go out first,
            // and the live requests follow only after every preset has answered.
            if (_loading)
            {
                // Get all saved EQs
                _gameSavedEQIncomingMessages = new GetNBandEQPresetIncomingMessage[NUM_SAVED_EQS];
                _micSavedEQIncomingMessages = new GetNBandEQPresetIncomingMessage[NUM_SAVED_EQS];
                _bluetoothSavedEQIncomingMessages = new GetNBandEQPresetIncomingMessage[NUM_SAVED_EQS];
                _liveEQValuesIncomingMessages = new GetActiveNBandEQValuesIncomingMessage[3];

                SendAllSavedEQMessages();
            }
            else if (_polling)
            {
                base.StartExecution();
            }
            else if (_readbackNBand)
            {
                // Readback sends one request whose type depends on how the setting was applied.
                // Preview and restore change the live EQ, so the active values for the path are
                // re-read. Save and delete change a stored preset, so that path and slot are
                // re-read.
                NBandEQSetting setting = (NBandEQSetting)_appliedSetting;
                switch (setting.EQOrigin)
                {
                    case NBandEQSetting.EQ_ORIGIN.APPLY_PREVIEW:
                    case NBandEQSetting.EQ_ORIGIN.APPLY_RESTORE:
                        {
                            // Request active nband for audio path
                            Constants.AUDIO_PATH path = setting.Active.Path;
                            SendMessage(new GetActiveNBandEQValuesOutgoingMessage(path));
                            break;
                        }

                    case NBandEQSetting.EQ_ORIGIN.APPLY_SAVE:
                    case NBandEQSetting.EQ_ORIGIN.APPLY_DELETE:
                        {
                            // Request saved nband for audio path and index
                            byte? index = setting.Active.Index;
                            // A saved preset can only be addressed by its index, so a null index
                            // fails the task and no request is sent.
                            if (index != null)
                            {
                                Constants.AUDIO_PATH path = setting.Active.Path;
                                SendMessage(new GetNBandEQPresetOutgoingMessage(path, (byte)index));
                            }
                            else
                            {
                                Error error = new Error(
                                        GetType().ToString(),
                                        Error.CODE.INVALID_VALUE,
                                        string.Format("Name is null trying to whery stored EQ: {0}", setting.Active));
                                OnFailed(error, true);
                            }
                            break;
                        }

                    // Any other origin, the READBACK_* values included, has no readback request
                    // and fails the task.
                    default:
                        {
                            Error error = new Error(
                                    GetType().ToString(),
                                    Error.CODE.INVALID_VALUE,
                                    string.Format("Unsupported EQOrigin: {0}", setting.EQOrigin));
                            OnFailed(error, true);

                            break;
                        }
                }
            }
            else
            {
                // Nothing to do
                Error error = new Error(
                        GetType().ToString(),
                        Error.CODE.INVALID_VALUE,
                        string.Format("Not loading, polling or reading back nband application."));
                // A run with none of the three flags set is an invalid state and fails the task.
                OnFailed(error, true);
            }
        }

        /// <summary>
        /// Routes each reply using the same flags as StartExecution. In loading mode the type of
        /// the sent message, not the received one, decides where the reply is stored. The preset
        /// phase and the live phase each start the next step only once their buffer is full.
        /// </summary>
        protected override void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            Logger.D("receivedMsg: " + receivedMsg.GetType().Name);

            if (_loading)
            {
                // The sent request carries the path and index, so the reply goes into that slot;
                // for example, a reply to a MIC request with index 4 lands in
                // _micSavedEQIncomingMessages[4].
                if (sentMsg is GetNBandEQPresetOutgoingMessage)
                {
                    GetNBandEQPresetOutgoingMessage sentGetMessage = (GetNBandEQPresetOutgoingMessage)sentMsg;
                    switch (sentGetMessage.Path)
                    {
                        case Constants.AUDIO_PATH.GAME:
                            _gameSavedEQIncomingMessages[sentGetMessage.Index] = (GetNBandEQPresetIncomingMessage)receivedMsg;
                            break;

                        case Constants.AUDIO_PATH.MIC:
                            _micSavedEQIncomingMessages[sentGetMessage.Index] = (GetNBandEQPresetIncomingMessage)receivedMsg;
                            break;

                        case Constants.AUDIO_PATH.BLUETOOTH:
                            _bluetoothSavedEQIncomingMessages[sentGetMessage.Index] = (GetNBandEQPresetIncomingMessage)receivedMsg;
                            break;

                        // A path outside the three is only logged. Its reply is dropped, and the
                        // completeness check below still runs.
                        default:
                            Logger.W(string.Format("Unvalid audio path: {0}", sentGetMessage.Path));
                            break;
                    }

                    // Checked after every preset reply; the live EQ requests go out when the last
                    // empty slot among the 30 fills.
                    if (AllSavedEQMessagesReceived())
                    {
                        Logger.I("**************** All saved nband presets received. ****************");
                        SendAllLiveEQMessages();
                    }
                }
                else if (sentMsg is GetActiveNBandEQValuesOutgoingMessage)
                {
                    GetActiveNBandEQValuesOutgoingMessage sentGetMessage = (GetActiveNBandEQValuesOutgoingMessage)sentMsg;
                    // The path's numeric value is the slot, matching how AllLiveEQMessagesReceived
                    // and Settings read this array.
                    byte index = (byte)sentGetMessage.Path;
                    _liveEQValuesIncomingMessages[index] = (GetActiveNBandEQValuesIncomingMessage)receivedMsg;

                    if (AllLiveEQMessagesReceived())
                    {
                        Logger.D("**************** All live nband presets received. ****************");
                        // The base settings request starts only after every saved and live EQ
                        // reply is stored, so the buffers that Settings reads are full by the time
                        // the settings reply arrives.
                        base.StartExecution();
                    }
                }
                else if (sentMsg is GetSettingsOutgoingMessage)
                {
                    // Settings are built by the base task via Settings(...)
                    base.OnResponseReceived(receivedMsg, sentMsg);
                }
                else
                {
                    // Leave message quietly to wait for others from task message set
                }
            }
            else if (_polling)
            {
                // Polling passes each reply straight to the base task.
                base.OnResponseReceived(receivedMsg, sentMsg);
            }
            else if (_readbackNBand)
            {
                // Reports progress, then builds a fresh setting for the applied path instead of
                // changing _appliedSetting.
                OnProgress(0.75f);

                // Holds the single read-back setting; it stays empty when the path or the origin
                // is not supported.
                HashSet<ProductSetting> setting = new HashSet<ProductSetting>();

                // Get setting we applied
                NBandEQSetting appliedSetting = (NBandEQSetting)_appliedSetting;
                NBandEQSetting nbandSetting = null;
                // The concrete subclass is chosen from the applied path, so the reported setting
                // has the same type as the one that was applied.
                switch (appliedSetting.Active.Path)
                {
                    case Constants.AUDIO_PATH.GAME:
                        nbandSetting = new GameNBandEQSetting();
                        break;

                    case Constants.AUDIO_PATH.MIC:
                        nbandSetting = new MicNBandEQSetting();
                        break;

                    case Constants.AUDIO_PATH.BLUETOOTH:
                        nbandSetting = new BluetoothNBandEQSetting();
                        break;

                    default:
                        Error error = new Error(
                                GetType().ToString(),
                                Error.CODE.INVALID_VALUE,
                                string.Format("Unsupported audio path in response message: {0}", appliedSetting.Active.Path));
                        OnFailed(error, true);
                        break;
                }

                // Add live value to setting
                if (nbandSetting != null)
                {
                    // Each APPLY_* origin becomes the matching READBACK_* origin. The reply is
                    // cast to the type that StartExecution requested for that origin: active
                    // values for preview and restore, a preset for save and delete.
                    switch (appliedSetting.EQOrigin)
                    {
                        case NBandEQSetting.EQ_ORIGIN.APPLY_PREVIEW:
                            {
                                nbandSetting.EQOrigin = NBandEQSetting.EQ_ORIGIN.READBACK_PREVIEW;
                                GetActiveNBandEQValuesIncomingMessage getMessage = (GetActiveNBandEQValuesIncomingMessage)receivedMsg;
                                nbandSetting.Active = NBandEQSetting.Equalizer(getMessage);
                                setting.Add(nbandSetting);
                                break;
                            }
                        case NBandEQSetting.EQ_ORIGIN.APPLY_RESTORE:
                            {
                                nbandSetting.EQOrigin = NBandEQSetting.EQ_ORIGIN.READBACK_RESTORE;
                                GetActiveNBandEQValuesIncomingMessage getMessage = (GetActiveNBandEQValuesIncomingMessage)receivedMsg;
                                nbandSetting.Active = NBandEQSetting.Equalizer(getMessage);
                                setting.Add(nbandSetting);
                                break;
                            }

                        // Only the slot named by the sent request's Index is written; for example,
                        // a save to index 2 puts the preset read back from slot 2 into Saved[2].
                        case NBandEQSetting.EQ_ORIGIN.APPLY_SAVE:
                            {
                                nbandSetting.EQOrigin = NBandEQSetting.EQ_ORIGIN.READBACK_SAVE;

                                GetNBandEQPresetIncomingMessage getMessage = (GetNBandEQPresetIncomingMessage)receivedMsg;
                                AdvancedEQ savedEQ = NBandEQSetting.Equalizer(getMessage);

                                GetNBandEQPresetOutgoingMessage sentGetMessage = (GetNBandEQPresetOutgoingMessage)sentMsg;
                                nbandSetting.Saved[sentGetMessage.Index] = savedEQ;

                                setting.Add(nbandSetting);
                                break;
                            }

                        // Delete reads back the same slot, so the result reports whatever the
                        // device now holds there.
                        case NBandEQSetting.EQ_ORIGIN.APPLY_DELETE:
                            {
                                nbandSetting.EQOrigin = NBandEQSetting.EQ_ORIGIN.READBACK_DELETE;

                                GetNBandEQPresetIncomingMessage getMessage = (GetNBandEQPresetIncomingMessage)receivedMsg;
                                AdvancedEQ deletedEQ = NBandEQSetting.Equalizer(getMessage);

                                GetNBandEQPresetOutgoingMessage sentGetMessage = (GetNBandEQPresetOutgoingMessage)sentMsg;
                                nbandSetting.Saved[sentGetMessage.Index] = deletedEQ;

                                setting.Add(nbandSetting);
                                break;
                            }

                        default:
                            {
                                Error originError = new Error(
                                        GetType().ToString(),
                                        Error.CODE.INVALID_VALUE,
                                        string.Format("Unsupported EQOrigin: {0}", appliedSetting.EQOrigin));
                                OnFailed(originError, true);
                                break;
                            }
                    }
                }

                // Output new settings saved in live FW
                Output["settings"] = setting;
                // Readback finishes on the first reply, because StartExecution sends only one
                // request in this mode.
                OnFinished();
            }
            else
            {
                // Nothing to do
                Error error = new Error(
                        GetType().ToString(),
                        Error.CODE.INVALID_VALUE,
                        string.Format("Not loading, polling or reading back nband application."));
                OnFailed(error, true);
            }
        }

        /// <summary>
        /// Builds the output set from a settings reply. Readback mode does not expect this reply,
        /// so it fails with a logic error and returns an empty set. In loading and polling modes,
        /// each field of the reply becomes a setting object. Loading alone, with polling off, also
        /// adds one N-band setting per path from the buffered preset and live replies.
        /// </summary>
        protected override HashSet<ProductSetting> Settings(Products.IOMessages.DIAG.GetSettingsIncomingMessage msg)
        {
            // The parameter has the generic DIAG type; it is cast to the
            // GetSettingsIncomingMessage imported here to reach the fields read below.
            GetSettingsIncomingMessage settingsMsg = (GetSettingsIncomingMessage)msg;
            Product product = (Product)FirstInputMatchingKey("product");

            HashSet<ProductSetting> settings = new HashSet<ProductSetting>();

            if (_readbackNBand)
            {
                // Handled above in OnResponseReceived()
                Error error = new Error(
                        GetType().ToString(),
                        Error.CODE.LOGIC,
                        "Code should be unreachable -- handled in OnResponseReceived()");
                OnFailed(error, true);
            }
            else
            {
                // Each field of the settings reply is wrapped in its own setting class, with one
                // Add per field.
                if (_loading || _polling)
                {
                    settings.Add(new GameVolumeSetting(settingsMsg.GameVolume));
                    settings.Add(new ChatBoostVolumeSetting(settingsMsg.ChatBoostVolume));
                    settings.Add(new BatteryInfoSetting(settingsMsg.BatteryPercentage, settingsMsg.BatteryCharging));
                    settings.Add(new MicMuteEnabledSetting(settingsMsg.MicMuteEnabled));
                    settings.Add(new ChatBoostEnabledSetting(settingsMsg.ChatBoostEnabled));
                    settings.Add(new SHHEnabledSetting(settingsMsg.SHHEnabled));
                    settings.Add(new SHHLevelSetting(settingsMsg.SHHLevel));
                    settings.Add(new MicMonitorLevelSetting(settingsMsg.MicMonitorLevel));
                    settings.Add(new MicMonitorEnabledSetting(settingsMsg.MicMonitorEnabled));
                    settings.Add(new TonesLevelSetting(settingsMsg.TonesLevel));
                    settings.Add(new VoicePromptsLevelSetting(settingsMsg.VoicePromptsLevel));
                    settings.Add(new MasterVolumeSetting(settingsMsg.MasterVolume));
                    settings.Add(new ConsoleRadioLinkActiveSetting(settingsMsg.ConsoleRadioLinkActive));
                    settings.Add(new MicNoiseGateEnabledSetting(settingsMsg.MicNoiseGateEnabled));
                    settings.Add(new AutoShutoffTimeSetting(settingsMsg.AutoShutoffTime));

                    settings.Add(new ConsoleModeRemappableEncoderFunctionSetting(settingsMsg.RemappedConsoleModeEncoderFunction));
                    settings.Add(new PCModeRemappableEncoderFunctionSetting(settingsMsg.RemappedPCModeEncoderFunction));
                    settings.Add(new ConsoleModeRemappableButtonFunctionSetting(settingsMsg.RemappedConsoleModeButtonFunction));
                    settings.Add(new PCModeRemappableButtonFunctionSetting(settingsMsg.RemappedPCModeButtonFunction));

                    settings.Add(new TXStateSetting(settingsMsg.TXState));
                    settings.Add(new ANCEnabledSetting(settingsMsg.ANCEnabled));
                    settings.Add(new ANCLevelSetting(settingsMsg.ANCLevel));
                    settings.Add(new MicSensitivityLevelSetting(settingsMsg.MicSensitivityLevel));
                    settings.Add(new MicNoiseGateThresholdSetting(settingsMsg.MicNoiseGateThreshold));
                    settings.Add(new SHHPresetSetting(settingsMsg.SHHPreset));
                    // Treble, bass and dialog boost are reported for the game path only.
                    settings.Add(new TrebleBoostLevelSetting(Constants.AUDIO_PATH.GAME, settingsMsg.TrebleBoostLevel));
                    settings.Add(new BassBoostLevelSetting(Constants.AUDIO_PATH.GAME, settingsMsg.BassBoostLevel));
                    settings.Add(new DialogBoostLevelSetting(Constants.AUDIO_PATH.GAME, settingsMsg.DialogBoostLevel));

                    settings.Add(new GameEQModeSetting(settingsMsg.GameEQMode));
                    settings.Add(new GameBasicEQSetting(settingsMsg.GameBasicPreset));

                    settings.Add(new MicEQModeSetting(settingsMsg.MicEQMode));
                    settings.Add(new MicBasicEQSetting(settingsMsg.MicBasicPreset));

                    settings.Add(new BluetoothEQModeSetting(settingsMsg.BluetoothEQMode));
                    settings.Add(new BluetoothBasicEQSetting(settingsMsg.BluetoothBasicPreset));
                }

                // Needs _polling to be false, so a run with both flags set produces only the plain
                // settings above.
                if (_loading && !_polling)
                {
                    // Get saved EQ presets
                    Constants.AUDIO_PATH[] paths = new Constants.AUDIO_PATH[]
                        {
                            Constants.AUDIO_PATH.GAME,
                            Constants.AUDIO_PATH.MIC, 
                            Constants.AUDIO_PATH.BLUETOOTH
                        };
                    // Indexed by the path's numeric value, so the order here must match the values
                    // of GAME, MIC and BLUETOOTH, as in the paths array.
                    GetNBandEQPresetIncomingMessage[][] presetMessages = new GetNBandEQPresetIncomingMessage[][]
                        {
                            _gameSavedEQIncomingMessages,
                            _micSavedEQIncomingMessages,
                            _bluetoothSavedEQIncomingMessages
                        };
                    foreach (Constants.AUDIO_PATH path in paths)
                    {
                        Dictionary<int, AdvancedEQ> savedEQs = new Dictionary<int, AdvancedEQ>();
                        // Each index from 0 to 9 becomes a key, so each path's setting carries all
                        // ten saved presets together with its live EQ.
                        for (byte index = 0; index < NUM_SAVED_EQS; ++index)
                        {
                            // Reads a slot that AllSavedEQMessagesReceived confirmed as non-null
                            // before the settings request was started.
                            GetNBandEQPresetIncomingMessage presetMessage = presetMessages[(byte)path][index];
                            savedEQs[index] = NBandEQSetting.Equalizer(presetMessage);
                        }

                        // Paths other than these three add nothing; with the fixed array above,
                        // all three cases run once each.
                        switch (path)
                        {
                            case Constants.AUDIO_PATH.GAME:
                                settings.Add(new GameNBandEQSetting(NBandEQSetting.Equalizer(
                                                                        _liveEQValuesIncomingMessages[(byte)path]),
                                                                        savedEQs));
                                break;

                            case Constants.AUDIO_PATH.MIC:
                                settings.Add(new MicNBandEQSetting(NBandEQSetting.Equalizer(
                                                                      _liveEQValuesIncomingMessages[(byte)path]),
                                                                      savedEQs));
                                break;

                            case Constants.AUDIO_PATH.BLUETOOTH:
                                settings.Add(new BluetoothNBandEQSetting(NBandEQSetting.Equalizer(
                                                                             _liveEQValuesIncomingMessages[(byte)path]),
                                                                             savedEQs));
                                break;
                        }
                    }

                    Logger.I("***************** Got all settings *****************");
                }
            }

            return settings;
        }

        // Send helpers
        private void SendAllSavedEQMessages()
        {
            // Issues 3 × NUM_SAVED_EQS = 30 preset requests in one pass. OnResponseReceived
            // matches each reply to its slot through the path and index of the sent message.
            Logger.T("");
            Constants.AUDIO_PATH[] paths = new Constants.AUDIO_PATH[]
            {
                Constants.AUDIO_PATH.GAME,
                Constants.AUDIO_PATH.MIC, 
                Constants.AUDIO_PATH.BLUETOOTH
            };

            foreach (Constants.AUDIO_PATH path in paths)
            {
                for (byte index = 0; index < NUM_SAVED_EQS; ++index)
                {
                    SendMessage(new GetNBandEQPresetOutgoingMessage(path, index));
                }
            }
        }

        private void SendAllLiveEQMessages()
        {
            Logger.T("");
            Constants.AUDIO_PATH[] paths = new Constants.AUDIO_PATH[]
            {
                Constants.AUDIO_PATH.GAME,
                Constants.AUDIO_PATH.MIC, 
                Constants.AUDIO_PATH.BLUETOOTH
            };

            // One live EQ request per path, sent only after every preset reply has arrived.
            foreach (Constants.AUDIO_PATH path in paths)
            {
                SendMessage(new GetActiveNBandEQValuesOutgoingMessage(path));
            }
        }

        // Saved NBand helpers
        private bool AllSavedEQMessagesReceived()
        {
            // Returns false at the first null slot in the three preset buffers and true only when
            // all 30 are filled. The buffers must already be allocated, as StartExecution does in
            // loading mode.
            GetNBandEQPresetIncomingMessage[][] presetMessages = new GetNBandEQPresetIncomingMessage[][]
            {
                _gameSavedEQIncomingMessages,
                _micSavedEQIncomingMessages,
                _bluetoothSavedEQIncomingMessages
            };

            foreach (GetNBandEQPresetIncomingMessage[] presetMessage in presetMessages)
            {
                for (byte index = 0; index < NUM_SAVED_EQS; ++index)
                {
                    if (presetMessage[index] == null)
                        return false;
                }
            }

            return true;
        }

        private bool AllLiveEQMessagesReceived()
        {
            Constants.AUDIO_PATH[] paths = new Constants.AUDIO_PATH[]
            {
                Constants.AUDIO_PATH.GAME,
                Constants.AUDIO_PATH.MIC, 
                Constants.AUDIO_PATH.BLUETOOTH
            };

            foreach (Constants.AUDIO_PATH path in paths)
            {
                // Applies the same null-slot test to the three live EQ replies, using the path
                // value as the index, as OnResponseReceived does.
                if (_liveEQValuesIncomingMessages[(byte)path] == null)
                    return false;
            }

            return true;
        }
    }
}
