/*
 * Holds the shared flow for reading a product's settings. A subclass supplies the request message
 * and the Settings conversion, and this class sends the request and publishes the converted set as
 * 'settings'. StartExecution only sends GetSettingsOutgoingMessage and subscribes no handlers to
 * it. The reply therefore reaches HandleMessageResponseEvent only if the message was built with
 * that handler attached.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Products.DIAGMessages;
using RENNONOR.Products.DIAGMessages.EventArgs;
using RENNONOR.Products.Settings;

namespace RENNONOR.Products.Workflows.Tasks
{
    /// <summary>
    /// 
    /// 'Input' keys:
    ///   'product' : Product
    /// 
    /// 'Output' keys:
    ///   'settings' : HashSet[ProductSetting] (see ProductSetting)
    /// </summary>
    public abstract class GetSettingsTask : WorkflowTask
    {
        public override int MaxAttempts => 10;

        public override float ProgressWeight => 1.25f;

        /// <summary>
        /// Virtual with a setter, and StartExecution sends whatever this holds at that moment.
        /// </summary>
        protected virtual GetSettingsOutgoingMessage GetSettingsOutgoingMessage { get; set; }

        public GetSettingsTask()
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
                    OnProgress(0.25f);

                    product.SendMessage(GetSettingsOutgoingMessage);

                    OnProgress(0.5f);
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

        protected override bool CancelExecution()
        {
            return false;
        }

        /// <summary>
        /// Template method
        /// </summary>
        protected virtual HashSet<ProductSetting> Settings(GetSettingsIncomingMessage msg)
        {
            // This base version always throws, so a subclass that does not override Settings makes
            // every response end in this exception.
            throw new Exception("Template method. Override in subclass.");
        }

        public void HandleMessageResponseEvent(object sender, MessageResponseEventArgs args)
        {
            IncomingDIAGMessage msg = args.IncomingMessage;

            Logger.D("HandleMessageResponseEvent: " + msg.GetType().Name);

            // The as cast gives null for any other incoming type, and that null is passed to
            // Settings unchanged.
            var settingsMsg = msg as GetSettingsIncomingMessage;

            OnProgress(0.75f);

            var settings = this.Settings(settingsMsg);
            Logger.D("Settings:");
            foreach (var setting in settings)
            {
                Logger.D($"\t{setting}");
            }
            // The set returned by the subclass is published unchanged after each entry is logged.
            Output["settings"] = settings;

            OnFinished();
        }

        public void HandleMessageFailedEvent(object sender, MessageFailedEventArgs args)
        {
            OutgoingDIAGMessage msg = args.Message;
            Error err = args.Error;
            Logger.E($"Message failed: {msg.GetType().Name}, error: {err}");
            OnFailed(err);
        }
    }
}
