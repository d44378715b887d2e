/*
 * Input for applying one setting to one product. ToString gives the type name, the product's own
 * string and the setting.
 */
using RENNONOR.Products.Settings;

namespace RENNONOR.Products.Workflows.InputOutputs {
	public class ApplySettingWorkflowInput : WorkflowInput {
		public Product Product { get; set; }
		public ProductSetting Setting { get; set; }

		public ApplySettingWorkflowInput(Product product, ProductSetting setting) {
			this.Product = product;
			this.Setting = setting;
		}

		public override string ToString() {
			return $"<{GetType().Name}>: Product: {this.Product.ToString()}, Setting: {Setting}";
		}
	}
}
