using System;

using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Workflows.EventArgs
{
    /// <summary>
    /// Event args for Product.WorkflowFailed event which is raised whenever a product's workflow has failed.
    /// </summary>
    public class WorkflowFailedEventArgs : System.EventArgs
    {
        public Workflow Workflow { get; private set; }
        public WorkflowTask FailedTask { get; private set; }
        public Error Error { get; private set; }

        /// <summary>
        /// All three values are fixed at construction; none is checked for null, so FailedTask or
        /// Error may be absent.
        /// </summary>
        public WorkflowFailedEventArgs(Workflow workflow, WorkflowTask failedTask, Error error)
        {
            Workflow = workflow;
            FailedTask = failedTask;
            Error = error;
        }
    }
}
