/*
 * Carries a workflow's progress to event handlers, together with the task that is running at the
 * time and a float progress value.
 */
using System;
using RENNONOR.Products.Workflows.Tasks;

namespace RENNONOR.Products.Workflows.EventArgs {
	public class WorkflowProgressEventArgs : System.EventArgs {
		public Workflow Workflow { get; private set; }
		public WorkflowTask CurrentTask { get; private set; }
		public float Progress { get; private set; }

		public WorkflowProgressEventArgs(Workflow workflow, WorkflowTask currentTask, float progress) {
			this.Workflow = workflow;
			CurrentTask = currentTask;
			Progress = progress;
		}
	}
}
