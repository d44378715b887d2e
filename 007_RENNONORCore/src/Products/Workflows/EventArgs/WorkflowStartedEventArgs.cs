using System;

using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;

namespace RENNONOR.Core.Products.Workflows.EventArgs
{
    /// <summary>
    /// Event args for Product.WorkflowStarted event which is raised whenever a product's workflow has started.
    /// </summary>
    public class WorkflowStartedEventArgs : System.EventArgs
    {
        public Workflow Workflow { get; private set; }
        public WorkflowInput Input { get; private set; }

        /// <summary>
        /// Input is the base type; handlers cast it to the workflow's specific input.
        /// </summary>
        public WorkflowStartedEventArgs(Workflow workflow, WorkflowInput input)
        {
            Workflow = workflow;
            Input = input;
        }
    }
}
