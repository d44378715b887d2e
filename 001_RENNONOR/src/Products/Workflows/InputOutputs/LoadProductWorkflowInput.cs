/*
 * Input naming the product to load. ToString gives only the type name.
 */
namespace RENNONOR.Products.Workflows.InputOutputs {
	public class LoadProductWorkflowInput : WorkflowInput {
		public Product Product { get; set; }

		public LoadProductWorkflowInput(Product product) {
			this.Product = product;
		}

		public override string ToString() {
			return GetType().Name;
		}
	}
}
