using System;

using RENNONOR.Core.Products.Workflows;

namespace RENNONOR.Core.Products.Workflows.EventArgs
{
    /// <summary>
    /// Event args for Product.WorkflowCanceled event which is raised whenever a product's workflow has been canceled.
    /// </summary>
    public class WorkflowCanceledEventArgs : System.EventArgs
    {
        public Workflow Workflow { get; private set; }

        /// <summary>
        /// The workflow is set once here; the private setter keeps it fixed afterwards.
        /// </summary>
        public WorkflowCanceledEventArgs(Workflow workflow)
        {
            Workflow = workflow;
        }
    }
}
