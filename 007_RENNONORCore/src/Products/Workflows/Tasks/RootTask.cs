namespace RENNONOR.Core.Products.Workflows.Tasks
{
    /// <summary>
    /// The leaf of the parent workflow tasks, executed first to setup first phase of user
    /// interaction.
    /// </summary>
    public class RootTask : WorkflowTask
    {
        public override float ProgressWeight => 0;

        /// <summary>
        /// Finishes immediately and adds no progress, since its weight is 0.
        /// </summary>
        protected override void StartExecution()
        {
            OnFinished();
        }

        protected override bool CancelExecution()
        {
            // Unlike the other tasks, this one can be cancelled and reports success.
            OnCanceled();
            return true;
        }
    }
}
