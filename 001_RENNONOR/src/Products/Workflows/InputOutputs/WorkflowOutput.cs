/*
 * Abstract base of workflow outputs, printed by type name.
 */
namespace RENNONOR.Products.Workflows.InputOutputs {
	public abstract class WorkflowOutput {
		protected WorkflowOutput() { }

		public override string ToString() {
			return GetType().Name;
		}
	}
}
