/*
 * Output of applying a setting, holding the product and the setting. ToString gives the type name,
 * the product's own string and the setting.
 */
using RENNONOR.Products.Settings;

namespace RENNONOR.Products.Workflows.InputOutputs {
	public class ApplySettingWorkflowOutput : WorkflowOutput {
		public Product Product { get; set; }
		public ProductSetting Setting { get; set; }

		public ApplySettingWorkflowOutput(Product product, ProductSetting setting) {
			this.Product = product;
			this.Setting = setting;
		}

		public override string ToString() {
			return $"<{GetType().Name}>: Product: {this.Product.ToString()}, Setting: {Setting}";
		}
	}
}
