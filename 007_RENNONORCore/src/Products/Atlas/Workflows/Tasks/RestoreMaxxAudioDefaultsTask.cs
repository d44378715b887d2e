using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Atlas.Workflows.Tasks
{
    /// <summary>
    /// StartExecution does nothing and never calls OnFinished or OnFailed.
    /// </summary>
    public class RestoreMaxxAudioDefaultsTask : WorkflowTask
    {
        protected override void StartExecution()
        {
        }

        protected override bool CancelExecution()
        {
            return false;
        }
    }
}
