/*
 * Gathers what loading a product yields: the product, its set of settings, the running and latest
 * firmware versions, a release priority and the release notes. ToString prints the product's own
 * string in full. For the settings, the versions and the notes it prints only each value's type
 * name, or "null" when the value is absent, so it shows which parts are present without their
 * contents.
 */
using System.Collections.Generic;
using RENNONOR.Products.Settings;

namespace RENNONOR.Products.Workflows.InputOutputs {
	public class LoadProductWorkflowOutput : WorkflowOutput {
		public Product Product { get; set; }
		public HashSet<ProductSetting> Settings { get; set; }
		public FWVersion RunningFWVersion { get; set; }
		public FWVersion LatestFWVersion { get; set; }
		public FW_RELEASE_PRIORITY FWReleasePriority { get; set; }
		public FWReleaseNotes FWReleaseNotes { get; set; }

		public LoadProductWorkflowOutput(Product product, HashSet<ProductSetting> settings, FWVersion runningFWVersion, FWVersion latestFWVersion, FW_RELEASE_PRIORITY fwReleasePriority, FWReleaseNotes fwReleaseNotes) {
			this.Product = product;
			this.Settings = settings;
			this.RunningFWVersion = runningFWVersion;
			this.LatestFWVersion = latestFWVersion;
			this.FWReleasePriority = fwReleasePriority;
			this.FWReleaseNotes = fwReleaseNotes;
		}

		public override string ToString() {
			return $"[{GetType().Name}]: Product: {this.Product.ToString()}, Settings: {this.Settings?.GetType().Name ?? "null"}, RunningFWVersion: {(this.RunningFWVersion != null ? this.RunningFWVersion.GetType().Name : "null")}, LatestFWVersion: {(this.LatestFWVersion != null ? this.LatestFWVersion.GetType().Name : "null")}, FWReleasePriority: {this.FWReleasePriority}, FWReleaseNotes: {this.FWReleaseNotes?.GetType().Name ?? "null"}";
		}
	}
}
