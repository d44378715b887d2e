/*
 * Carries the canceled workflow to the handlers of a cancellation event.
 */
using System;
using RENNONOR.Products.Workflows.Tasks;

namespace RENNONOR.Products.Workflows.EventArgs {
	public class WorkflowCanceledEventArgs : System.EventArgs {
		public Workflow Workflow { get; private set; }

		public WorkflowCanceledEventArgs(Workflow workflow) {
			this.Workflow = workflow;
		}
	}
}
