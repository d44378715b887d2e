/*
 * Carries a failed workflow to event handlers, together with the task that failed and the error
 * that task reported.
 */
using System;
using RENNONOR.Products.Workflows.Tasks;

namespace RENNONOR.Products.Workflows.EventArgs {
	public class WorkflowFailedEventArgs : System.EventArgs {
		public Workflow Workflow { get; private set; }
		public WorkflowTask FailedTask { get; private set; }
		public Error Error { get; private set; }

		public WorkflowFailedEventArgs(Workflow workflow, WorkflowTask failedTask, Error error) {
			this.Workflow = workflow;
			this.FailedTask = failedTask;
			Error = error;
		}
	}
}
