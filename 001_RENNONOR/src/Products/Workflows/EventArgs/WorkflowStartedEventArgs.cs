/*
 * Carries a started workflow and the input it was given to event handlers.
 */
using System;
using RENNONOR.Products.Workflows.InputOutputs;

namespace RENNONOR.Products.Workflows.EventArgs {
	public class WorkflowStartedEventArgs : System.EventArgs {
		public Workflow Workflow { get; private set; }
		public WorkflowInput Input { get; private set; }

		public WorkflowStartedEventArgs(Workflow workflow, WorkflowInput input) {
			this.Workflow = workflow;
			Input = input;
		}
	}
}
