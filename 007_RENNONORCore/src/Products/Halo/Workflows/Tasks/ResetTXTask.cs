/*
 * Sends one reset message to the device and ends the task as finished whether that message fails
 * or the task fails.
 */
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Halo.Workflows.Tasks
{
    public class ResetTXTask : IOMessageTask
    {
        public override int MaxAttempts
        {
            get { return 0; } // passive
        }

        protected override double TimeoutInterval
        {
            get { return 600; }
        }

        protected override void StartExecution()
        {
            Logger.D("ResetTXTask.StartExecution");
            SendMessage(new ResetDeviceOutgoingMessage());
        }

        /// <summary>
        /// Both message failures and task failures become OnFinished, so callers never see this
        /// task fail through these paths.
        /// </summary>
        protected override void OnMessageFailed(OutgoingIOMessage sentMsg, Error err)
        {
            OnFinished();
        }

        protected override void OnFailed(Error error, bool terminal)
        {
            OnFinished();
        }
    }
}
