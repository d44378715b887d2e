/*
 * Reads the game audio path's saved N-band EQ presets one at a time, then its active EQ values,
 * and turns them into a game EQ setting as task output. StartExecution asks for preset 0. Each
 * preset reply is stored by index and triggers a request for the next index, and the reply after
 * the last stored preset switches to asking for the active values. The active reply finishes the
 * task once ten presets are held, while mismatched-response and timeout failures resend the same
 * request.
 */
using System.Collections.Generic;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;
using RENNONOR.Core.Products.Halo.IOMessages.DIAGNBand;
using RENNONOR.Core.Products.Halo.Settings.NBand;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Halo.Workflows.Tasks.NBands
{
    public class GetGameNBandSettingsTask : GetDIAGSettingsTask
    {
        /// <summary>
        /// Cap on stored presets: with the request chain, indices 0 through 9 get stored, and the
        /// reply for index 10 only moves the sequence on to the active values.
        /// </summary>
        private const int NUM_SAVED_EQS = 10;

        /// <summary>
        /// Keyed by preset index, so a repeated reply for an index never adds a second entry;
        /// recreated empty on every StartExecution.
        /// </summary>
        private Dictionary<int, GetNBandEQPresetIncomingMessage> _gameSavedEQIncomingMessages;

        private GetActiveNBandEQValuesIncomingMessage _activeGameNBandEQIncomingMessage;

        public override int MaxAttempts => 1;

        protected override double TimeoutInterval => 15000;

        protected override void StartExecution()
        {
            Logger.T();
            _gameSavedEQIncomingMessages = new Dictionary<int, GetNBandEQPresetIncomingMessage>();
            GetNBandEQPresetOutgoingMessage getNBandEQPresetOutgoingMessage = new GetNBandEQPresetOutgoingMessage(Constants.AUDIO_PATH.GAME, 0);
            SendMessage(getNBandEQPresetOutgoingMessage);
        }

        protected override void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            Logger.D("receivedMsg: " + receivedMsg.GetType().Name);

            // A preset reply for any path other than game stores nothing and sends no further
            // request, so the chain stops there.
            if (receivedMsg is GetNBandEQPresetIncomingMessage eqPresetMsg)
            {
                OutgoingIOMessage nextMessageToSend = null;

                if (eqPresetMsg.Path == Constants.AUDIO_PATH.GAME)
                {
                    Logger.D($"Adding {Constants.AUDIO_PATH.GAME}: #{_gameSavedEQIncomingMessages.Count}");
                    AddOutcommingMessage(_gameSavedEQIncomingMessages, eqPresetMsg, NUM_SAVED_EQS);

                    // Example: the reply for index 9 asks for 10; the reply for 10 finds the
                    // dictionary full, is not stored, and leads to the active-values request.
                    if (eqPresetMsg.Index < NUM_SAVED_EQS)
                    {
                        nextMessageToSend = new GetNBandEQPresetOutgoingMessage(Constants.AUDIO_PATH.GAME, (byte)(eqPresetMsg.Index + 1));
                    }
                    else
                    {
                        nextMessageToSend = new GetActiveNBandEQValuesOutgoingMessage(Constants.AUDIO_PATH.GAME);
                    }
                }

                if (nextMessageToSend != null)
                {
                    if (nextMessageToSend is GetNBandEQPresetOutgoingMessage mess1)
                    {
                        Logger.T($"Sending message #{mess1.Index} for Path: {mess1.Path}");
                    }

                    if (nextMessageToSend is GetActiveNBandEQValuesOutgoingMessage mess2)
                    {
                        Logger.T($"Sending message for Path: {mess2.Path}");
                    }

                    SendMessage(nextMessageToSend);
                }
            }

            if (receivedMsg is GetActiveNBandEQValuesIncomingMessage gameNBandEQValIncomMessage)
            {
                _activeGameNBandEQIncomingMessage = gameNBandEQValIncomMessage;

                // The active reply is kept either way, but it finishes the task only when all ten
                // presets arrived; otherwise nothing more is sent from here.
                if (_gameSavedEQIncomingMessages.Count == NUM_SAVED_EQS)
                {
                    OnFinished();
                }
            }
        }

        protected override void OnFinished()
        {
            Logger.T();
            Dictionary<int, AdvancedEQ> savedEQs = Utilities.TransformIntoAdvancedEQ(_gameSavedEQIncomingMessages);
            GameNBandEQSetting eqSetting;
            // Without an active reply, a placeholder EQ built from the path enum's default value
            // and 0 is used, so a setting is still produced.
            if (_activeGameNBandEQIncomingMessage != null)
            {
                eqSetting = new GameNBandEQSetting(NBandEQSetting.Equalizer(_activeGameNBandEQIncomingMessage), savedEQs);
            }
            else
            {
                eqSetting = new GameNBandEQSetting(new AdvancedEQ(default(Constants.AUDIO_PATH), 0), savedEQs);
            }

            // The result goes into Output under this key before the base finish runs.
            Output["nbandGameSettings"] = eqSetting;

            base.OnFinished();
        }

        protected override void OnMessageFailed(OutgoingIOMessage sentMsg, Error err)
        {
            // Both recoverable error codes resend the very same message object, and this override
            // keeps no count of such resends.
            if (err != null && err.Code == Error.CODE.BAD_IO_MISMATCHED_RESPOND)
            {
                Logger.D($"Resending message: {sentMsg} with error {err.Code}");
                SendMessage(sentMsg);
            }
            else if (err != null && err.Code == Error.CODE.TIMEOUT)
            {
                Logger.D($"Resending message: {sentMsg} with error {err.Code}");
                SendMessage(sentMsg);
            }
            else
            {
                base.OnMessageFailed(sentMsg, err);
            }
        }

        protected override void OnFailed(Error error, bool terminal)
        {
            // Logs how many presets had been collected, showing where the request chain stopped.
            Logger.D($"{Constants.AUDIO_PATH.GAME} Count: {_gameSavedEQIncomingMessages.Count}");

            base.OnFailed(error, terminal);
        }

        /// <summary>
        /// Stores a reply under its index only while fewer than the maximum are held; a duplicate
        /// index keeps the earlier message and still returns true, and a full dictionary returns
        /// false and stays unchanged.
        /// </summary>
        private bool AddOutcommingMessage(Dictionary<int, GetNBandEQPresetIncomingMessage> dictionary, GetNBandEQPresetIncomingMessage receivedNBandMsg, int maxNBandsNumber)
        {
            if (dictionary.Count < maxNBandsNumber)
            {
                if (dictionary.ContainsKey(receivedNBandMsg.Index))
                {
                    return true;
                }

                dictionary[receivedNBandMsg.Index] = receivedNBandMsg;
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
