/*
 * Checks that an applied setting reads back as it was applied. It reads "appliedSetting" from the
 * inputs, and the read-back values from either a "settings" set or a single "setting". It picks
 * the read-back setting of the same runtime type and finishes or fails according to VerifySetting.
 */
using System.Collections.Generic;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Workflows.Tasks {
	public class VerifySettingTask : WorkflowTask {
		public override int MaxAttempts {
			// Allow multiple attempts at verifying applied settings.
			get {
				return 10;
			}
		}

		public override float ProgressWeight {
			get {
				return 0.25f;
			}
		}

		public VerifySettingTask() { }

		/// <summary>
		/// The default check calls Equals on the read-back setting, passing the applied one;
		/// subclasses can override it to compare differently.
		/// </summary>
		protected virtual bool VerifySetting(ProductSetting appliedSetting, ProductSetting readSetting) {
			return readSetting.Equals(appliedSetting);
		}

		protected override void StartExecution() {
			ProductSetting appliedSetting = FirstInputMatchingKey("appliedSetting"); // From static input.
			// Handed on with the read-back one, for the workflow's output.
			Output["appliedSetting"] = appliedSetting;
			HashSet<ProductSetting> settings = FirstInputMatchingKey("settings"); // From child.
			// A reread task hands on the single setting it read as "setting" instead.
			if (settings == null && InputContainsKey("setting")) {
				settings = new HashSet<ProductSetting>();
				ProductSetting readSetting = FirstInputMatchingKey("setting");
				if (readSetting != null) {
					settings.Add(readSetting);
				}
			}
			bool foundSetting = false;
			// If neither key is present, settings stays null and this loop throws; Start then
			// reports that as an UNEXPECTED_ERROR failure.
			foreach (var setting in settings) {
				var settingType = setting.GetType();
				var appliedSettingType = appliedSetting.GetType();
				// Types must match exactly, so a read-back setting whose type is a subclass of the
				// applied setting's type does not count.
				if (settingType == appliedSettingType) {
					foundSetting = true;
					Output["readbackSetting"] = setting;

					if (VerifySetting(appliedSetting, setting)) {
						OnFinished();
					}
					else {
						Error error = new Error(this.GetType().Name, Error.CODE.FAILED_VERIFICATION, "Applied setting failed to verify on read-back.");
						OnFailed(error);
					}
				}
			}
			if (!foundSetting) {
				Error error = new Error(GetType().Name, Error.CODE.FAILED_VERIFICATION, "Product setting could not be verified.");
				OnFailed(error);
			}
		}

		/// <summary>
		/// Returning false makes Cancel leave the state and timer untouched and report that the
		/// task was not canceled.
		/// </summary>
		protected override bool CancelExecution() {
			return false;
		}
	}
}
