using System;

using RENNONOR.Products.Workflows.Tasks;

using RENNONOR.Products.DIAGMessages;
using RENNONOR.Products.DIAGMessages.EventArgs;

using RENNONOR.Products.Viper.DIAGMessages;

using RENNONOR.Utilities;

namespace RENNONOR.Products.Viper.Workflows.Tasks
{
    /// <summary>
    /// Pings the device with an MCU version request until it answers or the wait limit passes, for
    /// example after a mode change.
    /// </summary>
    public class AwaitHeartbeatTask : WorkflowTask
    {
        /// <summary>
        /// Retries happen inside the task by pinging again on each failure, so the framework gets
        /// only one attempt.
        /// </summary>
        public override int MaxAttempts => 1;

        public int MaxWaitTime => 2000; // ms.
        double StartTime { get; set; } // ms.

        public AwaitHeartbeatTask()
        {
        }

        private void Ping()
        {
            Logger.D("Ping...");

            // Send ping.
            var product = (Product)FirstInputMatchingKey("product");
            if (product != null)
            {
                if (product.IsConnected)
                {
                    var msg = new GetMCUVersionOutgoingMessage(null, HandleMessageResponseEvent, HandleMessageFailedEvent);
                    product.SendMessage(msg);

                    // CurrentTime is scaled by 1000 to get milliseconds, measured from the first
                    // ping.
                    var currTime = (Utilities.Utilities.CurrentTime(DateTime.Now) - StartTime) * 1000;

                    var maxTime = (double)MaxWaitTime;

                    OnProgress((float)(currTime / maxTime));
                }
                else
                {
                    var error = new Error(GetType().Name, Error.CODE.UNKNOWN, "Product not connected.");
                    OnFailed(error);
                }
            }
            else
            {
                var error = new Error(GetType().Name, Error.CODE.UNKNOWN, "No 'product' input.");
                OnFailed(error);
            }
        }

        #region WorkflowTask Implementation

        protected override void StartExecution()
        {
            Logger.D("");
            
            // The wait limit runs from the first ping, not from each later one.
            StartTime = Utilities.Utilities.CurrentTime(DateTime.Now);
            Ping();
        }

        /// <summary>
        /// Returning false reports that this task cannot be cancelled.
        /// </summary>
        protected override bool CancelExecution()
        {
            return false;
        }

        #endregion

        #region IMessageResponseHandler Implementation

        public void HandleMessageResponseEvent(object sender, MessageResponseEventArgs args)
        {
            var message = args.IncomingMessage;
            Logger.D("HandleMessageResponseEvent: " + message.GetType().Name);

            // Any reply counts as a heartbeat; its content is not checked.
            var currTime = (Utilities.Utilities.CurrentTime(DateTime.Now) - StartTime) * 1000;
            Logger.D($"*** Heartbeat received! Time: {currTime}ms ***");

            OnProgress(1f);
            OnFinished();
        }

        /// <summary>
        /// A failed ping is retried until more than MaxWaitTime (2000 ms) has passed since the
        /// first send; after that the task fails with the message's error.
        /// </summary>
        public void HandleMessageFailedEvent(object sender, MessageFailedEventArgs args)
        {
            var message = args.Message;
            var error = args.Error;
            Logger.E($"Message failed: {message.GetType().Name}, error: {error}");

            var currTime = (Utilities.Utilities.CurrentTime(DateTime.Now) - StartTime) * 1000;

            var maxTime = (double)MaxWaitTime;
            // StartTime is set at the first ping, so this compares the total wait against the
            // limit.
            if (currTime > maxTime)
            {
                Logger.E($"*** Heartbeat time exceeded: {currTime}ms/{maxTime}ms ***");

                OnFailed(error);
            }
            else
            {
                Logger.D($"*** Still waiting for heartbeat: {currTime}ms/{maxTime}ms ***");
                Ping();
            }
        }

        #endregion
    }
}
