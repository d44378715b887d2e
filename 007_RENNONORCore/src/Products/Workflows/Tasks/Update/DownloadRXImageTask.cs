/*
 * Runs the inherited image download, carrying the txBuffer input into Output and copying the
 * downloaded buffer to rxBuffer.
 */
using RENNONOR.Core.Products.Workflows.Update.Tasks;

namespace RENNONOR.Core.Products.Workflows.Tasks.Update
{
    internal class DownloadRXImageTask : DownloadImageTask
    {
        protected override void StartExecution()
        {
            Output["txBuffer"] = FirstInputMatchingKey("txBuffer");
            base.StartExecution();
        }

        protected override void OnFinished()
        {
            // Set before base.OnFinished, so rxBuffer is already in Output when the base finishing
            // runs.
            Output["rxBuffer"] = Output["buffer"];
            base.OnFinished();
        }
    }
}
