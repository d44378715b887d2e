/*
 * Runs the inherited image download; on finishing, it copies the downloaded buffer to the txBuffer
 * key before the base finishing runs.
 */
using RENNONOR.Core.Products.Workflows.Update.Tasks;

namespace RENNONOR.Core.Products.Workflows.Tasks.Update
{
    internal class DownloadTXImageTask : DownloadImageTask
    {
        protected override void OnFinished()
        {
            Output["txBuffer"] = Output["buffer"];
            base.OnFinished();
        }
    }
}
