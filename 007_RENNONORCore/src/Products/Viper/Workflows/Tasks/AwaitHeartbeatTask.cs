using System;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.IOMessages.DIAG;
using RENNONOR.Core.Utilities;
using RENNONOR.Core.Products.Viper.Settings;
using RENNONOR.Core.Products.Viper.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Viper.Workflows.Tasks
{
    /// <summary>
    /// Checks that the device answers again, by sending version requests until one gets a response
    /// or 2000 ms have passed since the first send.
    /// </summary>
    public class AwaitHeartbeatTask : IOMessageTask
    {
        /// <summary>
        /// Only one attempt is made at task level; retries happen inside OnMessageFailed by pinging
        /// again.
        /// </summary>
        public override int MaxAttempts => 1;

        //Heartbeat is expected within two seconds.
        public int MaxWaitTime => 2000;
        double StartTime { get; set; }

        #region Constructor
        public AwaitHeartbeatTask() : base()
        {
        }
        #endregion

        private void Ping()
        {
            Logger.D("Ping...");

            GetMCUVersionOutgoingMessage msg = new GetMCUVersionOutgoingMessage();
            SendMessage(msg);

            // CurrentTime is in seconds, so the difference is multiplied by 1000. For example, 0.5
            // s since the first ping gives 500 ms and a progress of 500/2000 = 0.25.
            double elapsedTimeMs = (Core.Utilities.Utilities.CurrentTime(DateTime.Now) - StartTime) * 1000;

            double pexcept = elapsedTimeMs / MaxWaitTime;
            OnProgress((float)pexcept);
        }

        protected override void StartExecution()
        {
            Logger.D();
            // The 2000 ms limit runs from the first ping, not from each later one.
            StartTime = Core.Utilities.Utilities.CurrentTime(DateTime.Now);
            Ping();
        }

        /// <summary>
        /// Returning false means the wait can't be cancelled once it has started.
        /// </summary>
        protected override bool CancelExecution()
        {
            return false;
        }

        /// <summary>
        /// Any response at all counts as a heartbeat; its content is not checked.
        /// </summary>
        protected override void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            Logger.D("receivedMsg: " + receivedMsg.GetType().Name);

            double elapsedTimeMs = (Core.Utilities.Utilities.CurrentTime(DateTime.Now) - StartTime) * 1000;
            Logger.D($"*** Heartbeat received! Time: {elapsedTimeMs}ms ***");

            OnProgress(1f);

            OnFinished();
        }

        protected override void OnMessageFailed(OutgoingIOMessage sentMsg, Error err)
        {
            Logger.E($"sentMsg: {sentMsg.GetType().Name}, err: {err}");

            double elapsedTimeMs = (Core.Utilities.Utilities.CurrentTime(DateTime.Now) - StartTime) * 1000;
            double maxWaitTimeMs = MaxWaitTime;

            // Fails once MaxWaitTime has passed since the first ping; until then a failed ping is
            // sent again.
            if (elapsedTimeMs > maxWaitTimeMs)
            {
                Logger.E($"*** Heartbeat time exceeded: {elapsedTimeMs}ms/{maxWaitTimeMs}ms ***");
                OnFailed(err, false);
                return;
            }

            Logger.D($"*** Still waiting for heartbeat: {elapsedTimeMs}ms/{maxWaitTimeMs}ms ***");
            Ping();
        }
    }
}
