/*
 * Sends one product setting to a connected product, and the task finishes when the device answers
 * or, for an outgoing-only message, as soon as the message is sent. StartExecution checks the
 * 'product' input, the connection and the 'setting' input in turn, and fails with an UNKNOWN error
 * at the first one that is missing. It then asks MessageForSetting to build the outgoing message.
 * That message is built with this task's two handlers, so HandleMessageResponseEvent or
 * HandleMessageFailedEvent later ends the task.
 */
using RENNONOR.Products.DIAGMessages;
using RENNONOR.Products.DIAGMessages.EventArgs;
using RENNONOR.Products.Settings;

namespace RENNONOR.Products.Workflows.Tasks
{
    public class ApplySettingTask : WorkflowTask
    {
        public override int MaxAttempts => 10;

        public ApplySettingTask()
        {
        }

        protected override void StartExecution()
        {
            Logger.D();

            Product product = FirstInputMatchingKey("product");
            if (product != null)
            {
                if (product.IsConnected)
                {
                    ProductSetting setting = FirstInputMatchingKey("setting");
                    if (setting != null)
                    {
                        // A null result means MessageForSetting has no message for this setting
                        // type, and the else branch below fails the task with the setting's type
                        // name.
                        var msg = MessageForSetting(setting);
                        if (msg != null)
                        {
                            // Progress stays at 0.25 until the response handler or the
                            // outgoing-only branch below reports 1.0.
                            OnProgress(0.25f);

                            product.SendMessage(msg);

                            // NOTE IO manager blacklists outgoing messages too
                            // NOTE this is a stop gap fix to deal with a hole in the abstraction
                            if (msg.IsOutgoingOnly)
                            {
                                Logger.D("Outgoing only message.  Task done.");
                                OnProgress(1.0f);
                                OnFinished();
                            }
                        }
                        else
                        {
                            var err = new Error(GetType().Name, Error.CODE.UNKNOWN, $"No OutgoingIOMessage for setting: {setting.GetType().Name}.");
                            OnFailed(err);
                        }
                    }
                    else
                    {
                        var err = new Error(GetType().Name, Error.CODE.UNKNOWN, "No 'setting' input.");
                        OnFailed(err);
                    }
                }
                else
                {
                    Error err = new Error(GetType().Name, Error.CODE.UNKNOWN, "Product not connected.");
                    OnFailed(err);
                }

            }
            else
            {
                Error err = new Error(GetType().Name, Error.CODE.UNKNOWN, "No 'product' input.");
                OnFailed(err);
            }
        }

        /// <summary>
        /// Always returns false, and nothing here stops a message that has already been sent.
        /// </summary>
        protected override bool CancelExecution()
        {
            return false;
        }

        /// <summary>
        /// Maps a setting to its message by testing the runtime type in order. A GameChatMixSetting
        /// sends its SerializedMix and a MicNoiseGateEnabledSetting sends its Enabled flag. Any
        /// other type logs an error and returns null. The method is virtual, so a subclass can
        /// cover more setting types.
        /// </summary>
        protected virtual OutgoingDIAGMessage MessageForSetting(ProductSetting setting)
        {
            OutgoingDIAGMessage res;
            if (setting is GameChatMixSetting)
            {
                var mixSetting = setting as GameChatMixSetting;
                res = new SetGameChatMixOutgoingMessage(null, HandleMessageResponseEvent, HandleMessageFailedEvent, mixSetting.SerializedMix);
            }
            else if (setting is MicNoiseGateEnabledSetting)
            {
                var gateSetting = setting as MicNoiseGateEnabledSetting;
                res = new SetMicNoiseGateEnabledOutgoingMessage(null, HandleMessageResponseEvent, HandleMessageFailedEvent, gateSetting.Enabled);
            }
            else
            {
                res = null;
                Logger.E($"No OutgoingMessage for ProductSetting: {setting.GetType().Name}");
            }
            return res;
        }

        /// <summary>
        /// The incoming message is used only for its type name in the log, and then the task
        /// reports 1.0 and finishes.
        /// </summary>
        public void HandleMessageResponseEvent(object sender, MessageResponseEventArgs args)
        {
            IncomingDIAGMessage msg = args.IncomingMessage;

            // NOTE we'll assume all updates are immediately successful.
            // There's no good way to determine if the COMMIT at the end failed...?
            Logger.D("HandleMessageResponseEvent: " + msg.GetType().Name);

            OnProgress(1.0f);
            OnFinished();
        }

        /// <summary>
        /// Passes the error carried by the failed message straight to OnFailed, so the workflow
        /// sees that error rather than one built here.
        /// </summary>
        public void HandleMessageFailedEvent(object sender, MessageFailedEventArgs args)
        {
            OutgoingDIAGMessage msg = args.Message;
            Error err = args.Error;
            Logger.E($"Message failed: {msg.GetType().Name}, error: {err}");
            OnFailed(err);
        }
    }
}
