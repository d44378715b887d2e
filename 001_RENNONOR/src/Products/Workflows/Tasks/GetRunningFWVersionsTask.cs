/*
 * Asks a connected product for its running MCU firmware version and stores the answer as the
 * 'runningFWVersion' output. StartExecution builds the request from the type given by
 * GetMCUVersionOutgoingMessageType, attaches this task's response and failure handlers, and sends
 * it. The task then waits until HandleMessageResponseEvent or HandleMessageFailedEvent ends it.
 */
using System;
using System.Net.Http.Headers;
using RENNONOR.Network;
using RENNONOR.Network.Client;
using RENNONOR.Products.DIAGMessages;
using RENNONOR.Products.DIAGMessages.EventArgs;

namespace RENNONOR.Products.Workflows.Tasks
{
    /// <summary>
    /// 
    /// 'Input' keys:
    ///   product : Product
    ///   
    /// 'Output' keys:
    ///   'runningFWVersion' : FWVersion
    /// </summary>
    public class GetRunningFWVersionsTask : WorkflowTask
    {
        /// <summary>
        /// An override may name another request type. That type needs a public parameterless
        /// constructor for Activator.CreateInstance, and it must derive from
        /// GetMCUVersionOutgoingMessage to pass the cast in StartExecution.
        /// </summary>
        protected virtual Type GetMCUVersionOutgoingMessageType => typeof(GetMCUVersionOutgoingMessage);

        public override int MaxAttempts => 10;

        public GetRunningFWVersionsTask()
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

                    var msg = (GetMCUVersionOutgoingMessage)Activator.CreateInstance(GetMCUVersionOutgoingMessageType);
                    // The handlers are attached before SendMessage, so they are already in place
                    // whenever the reply arrives.
                    msg.ReponseEventHandler += HandleMessageResponseEvent;
                    msg.FailedEventHandler += HandleMessageFailedEvent;
                    product.SendMessage(msg);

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


        public void HandleMessageResponseEvent(object sender, MessageResponseEventArgs args)
        {
            IncomingDIAGMessage msg = args.IncomingMessage;

            Logger.D("HandleMessageResponseEvent: " + msg.GetType().Name);

            // Progress runs 0.25 before sending, 0.5 after sending, then 0.75 here before
            // finishing.
            OnProgress(0.75f);

            // Copies the three numbers field by field, with RevisionNumber going into
            // ReleaseVersion. For example, a reply of 1, 4, 7 gives MajorVersion 1, MinorVersion 4
            // and ReleaseVersion 7.
            var msgMcuVersion = msg as GetMCUVersionIncomingMessage;
            FWVersion msgFWVersion = new FWVersion();
            msgFWVersion.MajorVersion = msgMcuVersion.MajorNumber;
            msgFWVersion.MinorVersion = msgMcuVersion.MinorNumber;
            msgFWVersion.ReleaseVersion = msgMcuVersion.RevisionNumber;
            Logger.D($"Running FW version: {msgFWVersion}");
            Output["runningFWVersion"] = msgFWVersion;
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
