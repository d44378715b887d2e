using System;

using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.Workflows.EventArgs
{
    /// <summary>
    /// Event args for Product.WorkflowFinished event which is raised whenever a product's workflow has successfully finished.
    /// </summary>
    public class WorkflowFinishedEventArgs : System.EventArgs
    {
        public Workflow Workflow { get; private set; }
        public WorkflowOutput Output { get; private set; }

        /// <summary>
        /// Output is the base type; handlers must cast to the workflow's specific output to read
        /// its results.
        /// </summary>
        public WorkflowFinishedEventArgs(Workflow workflow, WorkflowOutput output)
        {
            Workflow = workflow;
            Output = output;
        }
    }
}
