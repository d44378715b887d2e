/*
 * Applies one product setting by turning the "setting" input into outgoing IO messages and sending
 * them. It then finishes on the first response or on an outgoing-only message, and fails on the
 * first message failure. StartExecution maps the setting to messages through the overridable
 * MessagesForSetting. The IOMessageTask base delivers responses and failures back through
 * OnResponseReceived and OnMessageFailed.
 */
using System;
using System.Collections.Generic;

using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.IOMessages.DIAG;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Workflows.Tasks
{
    public class ApplyIOMessageSettingsTask : IOMessageTask
    {
        public override int MaxAttempts { get { return 10; } }

        protected HashSet<OutgoingIOMessage> _pendingMessageSet;
        protected HashSet<Tuple<OutgoingIOMessage, IncomingIOMessage>> _receivedSuccesfulMessageSet;
        protected HashSet<Tuple<OutgoingIOMessage, IncomingIOMessage>> _receivedFailedMessageSet;

        public ApplyIOMessageSettingsTask ():
            base ()
        {

        }

        protected override void StartExecution ()
        {
            Logger.D ();

            // The three sets are recreated on every StartExecution call, so nothing carries over
            // from an earlier attempt.
            _pendingMessageSet = new HashSet<OutgoingIOMessage> ();
            _receivedSuccesfulMessageSet = new HashSet<Tuple<OutgoingIOMessage, IncomingIOMessage>> ();
            _receivedFailedMessageSet = new HashSet<Tuple<OutgoingIOMessage, IncomingIOMessage>> ();

            ProductSetting setting = (ProductSetting)FirstInputMatchingKey ("setting");
            if (setting != null)
            {
                // The base mapping returns an empty list, never null, for an unrecognised setting,
                // so the failure branch below is reached only when an override returns null.
                List<OutgoingIOMessage> messages = MessagesForSetting (setting);
                if (messages != null)
                {
                    OnProgress (0.25f);

                    foreach (OutgoingIOMessage msg in messages)
                    {
                        SendMessage (msg);

                        // A message that expects no reply finishes the task right after it is
                        // sent, because no response callback will come for it.
                        if (msg.IsOutgoingOnly)
                        {
                            Logger.D ("Outgoing only message.  Task done.");
                            OnProgress (1.0f);
                            OnFinished ();
                        }
                    }
                }
                else
                {
                    Error error = new Error (GetType ().Name, Error.CODE.GENERIC, string.Format ("No OutgoingIOMessages for setting: {0}.", setting.GetType ().Name));

                    // A setting with no messages fails as terminal, as a missing input does below.
                    OnFailed (error, true);

                    return;
                }
            }
            else
            {
                Error error = new Error (GetType ().Name, Error.CODE.GENERIC, "No 'setting' input.");

                OnFailed (error, true);
            }
        }

        protected override bool CancelExecution ()
        {
            return false;
        }

        protected virtual List<OutgoingIOMessage> MessagesForSetting (ProductSetting setting)
        {
            List<OutgoingIOMessage> messages = new List<OutgoingIOMessage> ();

            // Each recognised setting type maps to exactly one message built from that setting's
            // value; other types only log an error.
            if (setting is GameChatMixSetting chatMix)
                messages.Add (new SetGameChatMixOutgoingMessage (chatMix.SerializedMix));
            else if (setting is MicNoiseGateEnabledSetting micNoiseGate)
                messages.Add (new SetMicNoiseGateEnabledOutgoingMessage (micNoiseGate.Enabled));
            else
                Logger.E ("No OutgoingMessage for ProductSetting: " + setting.GetType ().Name);

            return messages;
        }

        protected virtual void AllResponsesReceived ()
        {

        }

        protected override void OnResponseReceived (IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            Logger.D ("receivedMsg: " + receivedMsg.GetType ().Name);

            // The first response of any kind completes the task; its content is only logged.
            OnProgress (1.0f);
            OnFinished ();
        }

        protected override void OnMessageFailed (OutgoingIOMessage sentMsg, Error err)
        {
            Logger.E (string.Format ("sentMsg: {0}, error: {1}", sentMsg.GetType ().Name, err));

            // Any message failure fails the whole task, and the terminal flag is left to the
            // base's default.
            OnFailed (err);
        }
    }
}
