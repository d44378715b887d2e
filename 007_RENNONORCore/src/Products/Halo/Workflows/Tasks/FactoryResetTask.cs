using RENNONOR.Core.Products.Halo.IOMessages.DIAG;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Halo.Workflows.Tasks
{
    /// <summary>
    /// Sends the factory reset to the "product" input's connected endpoint; the answer finishes it.
    /// </summary>
    public class FactoryResetTask : IOMessageTask
    {
        protected override void StartExecution()
        {
            SendMessage(new FactoryResetOutgoingMessage());
        }
    }
}
