using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.IOMessages.DIAG;
using System;

namespace RENNONOR.Core.Products.Workflows.Tasks
{
    /// <summary>
    /// Task queries the connected hardware's diagnostic settings ONLY if they HAVE NOT been loaded or
    /// any existing setting is known to be out of sync. Settings are stored in the `settings` input.
    /// </summary>
    public abstract class GetDIAGSettingsTask : IOMessageTask
    {
        /// <summary>
        /// The product we are executing on
        /// </summary>
        protected virtual Product Product { get; set; }

        /// <summary>
        /// If the settings need verification for SPG, then send a message to get new settings.
        /// Do not overwrite existing settings, as they will have pending updates to apply to hardware 
        /// </summary>
        protected virtual Settings.ProductSetting ProductSetting { get; set; }

        /// <summary>
        /// Should NOT be more than this.
        /// </summary>
        override public int MaxAttempts => 10;

        /// <summary>
        /// Progress weight is how much to increase the workflow progress by when this task completes.
        /// </summary>
        override public float ProgressWeight => 1.25f;

        /// <summary>
        /// The SPG or FM task specific outgoing message
        /// </summary>
        protected virtual GetSettingsOutgoingMessage GetSettingsOutgoingMessage { get; set; }

        public GetDIAGSettingsTask() : base()
        {
        }

        /// <summary>
        /// Needs the "product" input to be present: a missing product throws on the
        /// IsInBootloaderMode check. A null "appliedSetting" means no settings are loaded yet, so a
        /// query is sent.
        /// </summary>
        protected override void StartExecution()
        {
            Logger.D("");

            Product = (Product)FirstInputMatchingKey("product");
            ProductSetting = (Settings.ProductSetting)FirstInputMatchingKey("appliedSetting");

            // Bootloader mode devices do not support querying values on the main USB port.
            if (!Product.IsInBootloaderMode)
            {
                if (ProductSetting == null)
                {
                    OnProgress(0.25f);
                    // Completion comes through OnResponseReceived or OnMessageFailed, so
                    // OnFinished is not called on this path.
                    SendMessage(GetSettingsOutgoingMessage);
                    OnProgress(0.5f);
                }
                else
                {
                    Logger.D($"Setting verification {ProductSetting.NeedsVerification}");
                    // An existing setting is re-queried only when flagged as out of sync;
                    // otherwise the task finishes at once and leaves "settings" unset.
                    if (ProductSetting.NeedsVerification)
                    {
                        OnProgress(0.25f);
                        SendMessage(GetSettingsOutgoingMessage);
                        OnProgress(0.5f);
                    }
                    else
                    {
                        OnFinished();
                    }
                }
            }
            else
            {
                // No message is sent in bootloader mode, so downstream tasks must cope with a
                // missing "settings" output.
                OnFinished();
            }
        }

        protected override bool CancelExecution()
        {
            return false;
        }

        /// <summary>
        /// Template method. Override in subclass to parse the specific response message received for product feature.
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        protected virtual System.Collections.Generic.HashSet<Settings.ProductSetting> Settings(GetSettingsIncomingMessage msg)
        {
            throw new Exception("Template method. Override in subclass.");
        }

        protected override void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            Logger.D($"receivedMsg: {receivedMsg.GetType().Name}");

            var respMsg = receivedMsg as GetSettingsIncomingMessage;
            OnProgress(0.75f);

            // Subclasses must override Settings; the base version throws. The cast above yields
            // null if the response is of another type, and that null is passed straight to the
            // override.
            var settings = Settings(respMsg);
            Logger.D($"Settings:");
            foreach (var item in settings)
            {
                Logger.D($"\t{item}");
            }
            Output["settings"] = settings;

            OnFinished();
        }

        protected override void OnMessageFailed(OutgoingIOMessage sentMsg, Error err)
        {
            Logger.E($"sentMsg: {sentMsg.GetType().Name}, error: {err}");
            // A failed query is reported as non-critical so the workflow is not treated as fatally
            // broken.
            OnFailed(err, false);
        }
    }
}
