/*
 * Abstract base of workflow inputs, printed by type name.
 */
namespace RENNONOR.Products.Workflows.InputOutputs {
	public abstract class WorkflowInput {
		protected WorkflowInput() { }

		public override string ToString() {
			return GetType().Name;
		}
	}
}
