/*
 * Carries a finished workflow and the output it produced to event handlers.
 */
using RENNONOR.Products.Workflows.InputOutputs;

namespace RENNONOR.Products.Workflows.EventArgs {
	public class WorkflowFinishedEventArgs : System.EventArgs {
		public Workflow Workflow { get; private set; }
		public WorkflowOutput Output { get; private set; }

		public WorkflowFinishedEventArgs(Workflow workflow, WorkflowOutput output) {
			this.Workflow = workflow;
			this.Output = output;
		}
	}
}
