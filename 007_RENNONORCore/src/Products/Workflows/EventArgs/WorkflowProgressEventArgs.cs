using System;

using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Workflows.EventArgs
{
    /// <summary>
    /// Event args for Product.WorkflowProgress event which is raised whenever a product's workflow has made progress.
    /// </summary>
    public class WorkflowProgressEventArgs : System.EventArgs
    {
        public Workflow Workflow { get; private set; }
        public WorkflowTask CurrentTask { get; private set; }
        public float Progress { get; private set; }

        /// <summary>
        /// Progress is stored as given; no range is enforced here, so callers decide its scale.
        /// </summary>
        public WorkflowProgressEventArgs(Workflow workflow, WorkflowTask currentTask, float progress)
        {
            Workflow = workflow;
            CurrentTask = currentTask;
            Progress = progress;
        }
    }
}
