using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Atlas.Workflows.Tasks
{
    /// <summary>
    /// StartExecution restores nothing: the Core has no way to the MaxxAudio settings (as
    /// GetAllMaxxAudioSettingsTask reads none). It finishes at once, as RestoreDIAGDefaultsTask
    /// does, rather than holding the restore workflow until its timeout.
    /// </summary>
    public class RestoreMaxxAudioDefaultsTask : WorkflowTask
    {
        protected override void StartExecution()
        {
            OnFinished();
        }

        protected override bool CancelExecution()
        {
            return false;
        }
    }
}
