using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Atlas.Workflows.Tasks
{
    /// <summary>
    /// Applies a single setting. Completion depends entirely on the response callbacks.
    /// </summary>
    public class ApplySettingTask : RENNONOR.Core.Products.Workflows.Tasks.IOMessageTask
    {
        /// <summary>
        /// It sends nothing itself, so only the base class or the response callbacks can move the
        /// task forward.
        /// </summary>
        protected override void StartExecution()
        {
            
        }

        protected override bool CancelExecution()
        {
            return false;
        }

        /// <summary>
        /// The first response of any type finishes the task at full progress, and its content is
        /// never checked.
        /// </summary>
        protected override void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            Logger.D("receivedMsg: " + receivedMsg.GetType().Name);
            this.OnProgress(1.0f);
            this.OnFinished();            
        }

        /// <summary>
        /// A message failure fails the whole task with the error passed through unchanged.
        /// </summary>
        protected override void OnMessageFailed(OutgoingIOMessage sentMsg, Error err)
        {
            Logger.E($"sentMsg: {sentMsg.GetType().Name}, error: {err}");
            this.OnFailed(err);
        }
    }
}
