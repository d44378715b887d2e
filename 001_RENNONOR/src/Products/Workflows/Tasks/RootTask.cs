/*
 * Defines a task that does no work and has zero progress weight. Starting it finishes it at once,
 * and cancelling it always succeeds.
 */
namespace RENNONOR.Products.Workflows.Tasks {
	public class RootTask : WorkflowTask {
		public override float ProgressWeight {
			get {
				return 0.0f;
			}
		}

		public RootTask(Workflow workflow) {
			this.workflow = workflow;
		}

		protected override void StartExecution() {
			OnFinished();
		}

		protected override bool CancelExecution() {
			OnCanceled();
			return true;
		}
	}
}
