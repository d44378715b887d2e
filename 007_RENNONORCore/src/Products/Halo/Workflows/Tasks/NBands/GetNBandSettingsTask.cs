/*
 * Reads N-band EQ data from the device in one of two modes, chosen by the boolean inputs "loading"
 * and "verifying". In loading mode it walks preset indexes 0 to 9 on the game, mic and Bluetooth
 * paths one request at a time, with each response triggering the next request. It then outputs one
 * dictionary per path, keyed by index. In verifying mode it reads the active EQ of the path named
 * by the applied setting, and outputs a rebuilt setting that carries the applied origin and name.
 * Failures from mismatched responses and timeouts are retried by resending the same message after
 * RetryDelay.
 */
using System.Collections.Generic;
using System.Linq;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;
using RENNONOR.Core.Products.Halo.IOMessages.DIAGNBand;
using RENNONOR.Core.Products.Halo.Settings;
using RENNONOR.Core.Products.Halo.Settings.NBand;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.IOMessages.DIAG;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using Constants = RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Core.Products.Halo.Workflows.Tasks.NBands
{
    public class GetNBandSettingsTask : GetDIAGSettingsTask
    {
        /// <summary>
        /// Last preset index on each path: 10 presets, indexes 0 to 9, are read per path.
        /// </summary>
        private const int NUM_SAVED_EQS_ZERO_BASE = 9;
        private const int NUM_SAVED_EQS = NUM_SAVED_EQS_ZERO_BASE + 1;
        /// <summary>
        /// Presets received per path, keyed by preset index. These are created when loading starts
        /// and are null before that.
        /// </summary>
        private Dictionary<int, GetNBandEQPresetIncomingMessage> _gameSavedEQIncomingMessages;
        private Dictionary<int, GetNBandEQPresetIncomingMessage> _micSavedEQIncomingMessages;
        private Dictionary<int, GetNBandEQPresetIncomingMessage> _bluetoothSavedEQIncomingMessages;
        /// <summary>
        /// Active-EQ response captured while verifying, then turned into the output setting by
        /// OnVerifyingFinished.
        /// </summary>
        IncomingDIAGMessage _incomingMessage;
        /// <summary>
        /// TX state taken from the input settings. While it is TX1_IR_RADIATING, loading skips the
        /// game path entirely.
        /// </summary>
        TXStateSetting _txtStateSetting;
        private bool _isLoading;
        private bool _isVerifying;
        private int _maxLoadingAttempts = 2;
        private int _currentLoadingAttempt;

        /// <summary>
        /// A single attempt: individual failed messages are resent in OnMessageFailed rather than
        /// rerunning the task.
        /// </summary>
        public override int MaxAttempts => 1;
        protected override double TimeoutInterval => 25e3;

        protected override void StartExecution()
        {
            // Both keys must be present as bools, because unboxing a missing (null) value throws.
            // Loading wins when both are true, and when neither is true nothing is sent here.
            _isLoading = (bool)FirstInputMatchingKey("loading");
            _isVerifying = (bool)FirstInputMatchingKey("verifying");

            Logger.D($"IsLoading: {_isLoading} IsVerifying: {_isVerifying}");

            if (_isLoading)
            {
                StartLoadingExecution();
            }
            else if (_isVerifying)
            {
                // Stored in the inherited ProductSetting so the response and finish handlers can
                // read it later.
                ProductSetting = (ProductSetting)FirstInputMatchingKey("appliedSetting");
                if (ProductSetting.NeedsVerification)
                {
                    StartVerifyingExecution(ProductSetting);
                }
                else
                {
                    // No readback is needed, so the task finishes now without writing any settings
                    // output.
                    OnFinished();
                }
            }
        }

        protected override void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            Logger.D("receivedMsg: " + receivedMsg.GetType().Name);

            // A response that arrives while neither mode is set never finishes the task.
            var taskFinished = false;
            if (_isLoading)
            {
                taskFinished = OnLoadingResponseReceived(receivedMsg, sentMsg);
            }
            else if (_isVerifying)
            {
                taskFinished = OnVerifyingResponseReceived(receivedMsg, sentMsg);
            }

            if (taskFinished)
            {
                OnFinished();
            }
        }

        protected override void OnFinished()
        {
            // Outputs for the active mode are written before base.OnFinished runs.
            if (_isLoading)
            {
                OnLoadingFinished();
            }
            else if (_isVerifying)
            {
                OnVerifyingFinished();
            }

            base.OnFinished();
        }

        protected override void OnMessageFailed(OutgoingIOMessage sentMsg, Error err)
        {
            // A retry needs a non-null error and a non-null TimeoutTimer; any other failure goes
            // to the base handler.
            if(err != null && TimeoutTimer != null && err.Code == Error.CODE.BAD_IO_MISMATCHED_RESPOND)
            {
                Logger.D($"Resending message: {sentMsg} with error {err.Code}");

                // Blocks the calling thread for RetryDelay, then resends the same message object.
                System.Threading.Thread.Sleep(RetryDelay);
                
                SendMessage(sentMsg);
            }
            else if (err != null && TimeoutTimer != null && err.Code == Error.CODE.TIMEOUT)
            {
                System.Threading.Thread.Sleep(RetryDelay);
                
                // Both branches resend the message; they differ only in the log line written.
                if (_isLoading)
                {
                    Logger.E("It may be TX trying to communicate with unpair RX" + "\nsentMsg:");

                    SendMessage(sentMsg);
                }
                else
                {
                    Logger.D($"Resending message: {sentMsg} with error {err.Code}");

                    SendMessage(sentMsg);
                }
            }
            else
            {
                base.OnMessageFailed(sentMsg, err);
            }
        }

        protected override void OnFailed(Error error, bool terminal)
        {
            if (_isLoading)
            {
                // Uses null-conditional counts because the dictionaries exist only after
                // StartLoadingExecution has run.
                Logger.D($"\n{Constants.AUDIO_PATH.GAME} Count: {_gameSavedEQIncomingMessages?.Count}\n" +
                         $"{Constants.AUDIO_PATH.MIC} Count: {_micSavedEQIncomingMessages?.Count}\n" +
                         $"{Constants.AUDIO_PATH.BLUETOOTH} Count: {_bluetoothSavedEQIncomingMessages?.Count}");
            }

            base.OnFailed(error, terminal);
        }

        #region Loading
        private void StartLoadingExecution()
        {
            _txtStateSetting = GetTXTStateSettingFromSettings();

            _gameSavedEQIncomingMessages = new Dictionary<int, GetNBandEQPresetIncomingMessage>();
            _micSavedEQIncomingMessages = new Dictionary<int, GetNBandEQPresetIncomingMessage>();
            _bluetoothSavedEQIncomingMessages = new Dictionary<int, GetNBandEQPresetIncomingMessage>();

            GetNBandEQPresetOutgoingMessage outgoingMessage = null;
            // In the TX1_IR_RADIATING state, loading starts at mic index 0. Any other state, or a
            // missing one, starts at game index 0.
            if (_txtStateSetting != null && _txtStateSetting.State == TX_STATE.TX1_IR_RADIATING)
            {
                outgoingMessage = new GetNBandEQPresetOutgoingMessage(AUDIO_PATH.MIC, 0);
            }
            else
            {
                outgoingMessage = new GetNBandEQPresetOutgoingMessage(AUDIO_PATH.GAME, 0);
            }

            SendMessage(outgoingMessage);
        }

        /// <summary>
        /// Chains the requests: each stored preset asks for the next index on its own path. After
        /// index 9, the game path moves to mic 0 and the mic path moves to Bluetooth 0, while
        /// Bluetooth index 9 sends nothing. For example, GAME 4 requests GAME 5, and GAME 9
        /// requests MIC 0.
        /// </summary>
        private bool OnLoadingResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            if (receivedMsg is GetNBandEQPresetIncomingMessage receivedNBandMsg)
            {
                GetNBandEQPresetOutgoingMessage sendMessage = null;

                switch (receivedNBandMsg.Path)
                {
                    case AUDIO_PATH.GAME:
                        Logger.D($"Adding {AUDIO_PATH.GAME}: #{_gameSavedEQIncomingMessages.Count}");
                        AddOutcommingMessage(_gameSavedEQIncomingMessages, receivedNBandMsg, NUM_SAVED_EQS_ZERO_BASE);

                        if (receivedNBandMsg.Index < NUM_SAVED_EQS_ZERO_BASE)
                        {
                            // Index is below 9 on this branch, so Index + 1 is at most 9 and fits
                            // the byte cast.
                            sendMessage = new GetNBandEQPresetOutgoingMessage(AUDIO_PATH.GAME, (byte)(receivedNBandMsg.Index + 1));
                        }
                        else
                        {
                            sendMessage = new GetNBandEQPresetOutgoingMessage(AUDIO_PATH.MIC, 0);
                        }
                        break;
                    case AUDIO_PATH.MIC:
                        Logger.D($"Adding {AUDIO_PATH.MIC}: #{_micSavedEQIncomingMessages.Count}");
                        AddOutcommingMessage(_micSavedEQIncomingMessages, receivedNBandMsg, NUM_SAVED_EQS_ZERO_BASE);

                        if (receivedNBandMsg.Index < NUM_SAVED_EQS_ZERO_BASE)
                        {
                            sendMessage = new GetNBandEQPresetOutgoingMessage(AUDIO_PATH.MIC, (byte)(receivedNBandMsg.Index + 1));
                        }
                        else
                        {
                            sendMessage = new GetNBandEQPresetOutgoingMessage(AUDIO_PATH.BLUETOOTH, 0);
                        }
                        break;
                    case AUDIO_PATH.BLUETOOTH:
                        Logger.D($"Adding {AUDIO_PATH.BLUETOOTH}: #{_bluetoothSavedEQIncomingMessages.Count}");
                        AddOutcommingMessage(_bluetoothSavedEQIncomingMessages, receivedNBandMsg, NUM_SAVED_EQS_ZERO_BASE);

                        if (receivedNBandMsg.Index < NUM_SAVED_EQS_ZERO_BASE)
                        {
                            sendMessage = new GetNBandEQPresetOutgoingMessage(AUDIO_PATH.BLUETOOTH, (byte)(receivedNBandMsg.Index + 1));
                        }
                        break;
                }

                if (sendMessage != null)
                {
                    Logger.T($"Sending message #{sendMessage.Index} for Path: {sendMessage.Path}");
                    SendMessage(sendMessage);
                }
            }

            // Runs after every response, including those of other message types. Under
            // TX1_IR_RADIATING the game path is never read, so only mic and Bluetooth must each
            // hold 10 entries.
            if (_txtStateSetting != null && _txtStateSetting.State == TX_STATE.TX1_IR_RADIATING)
            {
                return _micSavedEQIncomingMessages.Count == NUM_SAVED_EQS &&
                       _bluetoothSavedEQIncomingMessages.Count == NUM_SAVED_EQS;
            }
            else
            {
                return _gameSavedEQIncomingMessages.Count == NUM_SAVED_EQS &&
                       _micSavedEQIncomingMessages.Count == NUM_SAVED_EQS &&
                       _bluetoothSavedEQIncomingMessages.Count == NUM_SAVED_EQS;
            }
        }

        /// <summary>
        /// Stores a preset only while the dictionary holds at most maxNBandsNumber entries, which
        /// allows 10 when it is 9. The first copy of a repeated index is kept. Returns false only
        /// when the dictionary is already full.
        /// </summary>
        private bool AddOutcommingMessage(Dictionary<int, GetNBandEQPresetIncomingMessage> dictionary, GetNBandEQPresetIncomingMessage receivedNBandMsg, int maxNBandsNumber)
        {
            if (dictionary.Count <= maxNBandsNumber)
            {
                if (dictionary.ContainsKey(receivedNBandMsg.Index))
                {
                    return true;
                }
                dictionary[receivedNBandMsg.Index] = receivedNBandMsg;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Publishes all three dictionaries even when some are empty, together with the TX state
        /// setting, which may be null.
        /// </summary>
        private void OnLoadingFinished()
        {
            Logger.D();

            Output["nbandGameSettings"] = _gameSavedEQIncomingMessages;
            Output["nbandMicSettings"] = _micSavedEQIncomingMessages;
            Output["nbandBluetoothSettings"] = _bluetoothSavedEQIncomingMessages;
            Output["setting"] = _txtStateSetting;
        }
        #endregion

        #region Verifying
        private void StartVerifyingExecution(ProductSetting productSetting)
        {
            Logger.D($"Verifying setting {ProductSetting}");
            if (productSetting is NBandEQSetting nbandSetting)
            {
                // Only preview, select and restore origins trigger a read of the active EQ; other
                // origins send nothing.
                switch (nbandSetting.EQOrigin)
                {
                    case NBandEQSetting.EQ_ORIGIN.APPLY_PREVIEW:
                    case NBandEQSetting.EQ_ORIGIN.APPLY_SELECT:
                    case NBandEQSetting.EQ_ORIGIN.APPLY_RESTORE:
                        // The read targets the path of the applied setting's active EQ.
                        var audioPath = nbandSetting.Active.Path;
                        SendMessage(new GetActiveNBandEQValuesOutgoingMessage(audioPath));
                        break;
                }
            }
        }

        /// <summary>
        /// Only an active-EQ values response completes verifying. Any other message returns false,
        /// and the task keeps waiting.
        /// </summary>
        private bool OnVerifyingResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            if (ProductSetting is NBandEQSetting nbandSetting)
            {
                switch (nbandSetting.EQOrigin)
                {
                    case NBandEQSetting.EQ_ORIGIN.APPLY_PREVIEW:
                    case NBandEQSetting.EQ_ORIGIN.APPLY_SELECT:
                    case NBandEQSetting.EQ_ORIGIN.APPLY_RESTORE:
                        if (receivedMsg is GetActiveNBandEQValuesIncomingMessage)
                        {
                            _incomingMessage = (IncomingDIAGMessage)receivedMsg;
                            return true;
                        }
                        break;
                }
            }

            return false;
        }

        private void OnVerifyingFinished()
        {
            Logger.D();

            if (_incomingMessage != null)
            {
                if (_incomingMessage is GetActiveNBandEQValuesIncomingMessage getActiveNBandEQValuesMessage)
                {
                    NBandEQSetting nbandEQSetting = null;
                    // A path other than game, mic or Bluetooth builds nothing, and then no
                    // settings output is written.
                    switch (getActiveNBandEQValuesMessage.Path)
                    {
                        case AUDIO_PATH.GAME:
                            nbandEQSetting = new GameNBandEQSetting(NBandEQSetting.Equalizer(getActiveNBandEQValuesMessage));
                            break;
                        case AUDIO_PATH.MIC:
                            nbandEQSetting = new MicNBandEQSetting(NBandEQSetting.Equalizer(getActiveNBandEQValuesMessage));
                            break;
                        case AUDIO_PATH.BLUETOOTH:
                            nbandEQSetting = new BluetoothNBandEQSetting(NBandEQSetting.Equalizer(getActiveNBandEQValuesMessage));
                            break;
                    }

                    if (nbandEQSetting != null)
                    {
                        if (ProductSetting is NBandEQSetting nbandEQSettingToApply)
                        {
                            // The readback takes its origin and active name from the applied
                            // setting, while its EQ values come from the device response.
                            nbandEQSetting.EQOrigin = nbandEQSettingToApply.EQOrigin;
                            nbandEQSetting.Active.Name = nbandEQSettingToApply.Active.Name;
                        }

                        Logger.D($"{nbandEQSetting}");
                        // The output is a set with one element, stored under "settings".
                        Output["settings"] = new HashSet<ProductSetting>() { nbandEQSetting };
                    }
                }
            }
        }
        #endregion

        #region Helper
        /// <summary>
        /// Returns the first TXStateSetting in the "settings" input set, or null when the key or
        /// such a setting is missing.
        /// </summary>
        private TXStateSetting GetTXTStateSettingFromSettings()
        {
            if(InputContainsKey("settings"))
            {
                var setting = ((HashSet<ProductSetting>)FirstInputMatchingKey("settings"))
                    .FirstOrDefault(productSetting => productSetting is TXStateSetting);

                return setting == null ? null : setting as TXStateSetting;
            }

            return null;
        }
        #endregion
    }
}
