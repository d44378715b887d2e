using System;

namespace RENNONOR.Core.Products.Workflows.EventArgs
{
    /// <summary>
    /// Event args for Product.WorkflowPollingFailed event which is raised whenever a product's workflow
    /// Polling has failed and we cannot recover the connection.
    /// </summary>
    public class WorkflowPollingFailedEventArgs : System.EventArgs
    {
        public Error Error { get; private set; }

        /// <summary>
        /// Carries only the error, with no workflow, since it reports lost polling rather than one
        /// run.
        /// </summary>
        public WorkflowPollingFailedEventArgs(Error error)
        {
            Error = error;
        }
    }
}
