/*
 * Specializes the Viper product for the PlayStation variant. It fixes its identifiers and names,
 * creates an application endpoint and a bootloader endpoint at construction, and adds a surround
 * preset mode setting. Setting the surround mode builds a new setting and passes it to
 * ApplySetting only when the mode changes. Updated surround settings come back through
 * OnSettingUpdated, which caches them and may notify PSettingsListener; every other setting is
 * passed to the base class.
 */
using System.Collections.Generic;
using RENNONOR.Products.Endpoints;
using RENNONOR.Products.Settings;
using RENNONOR.Products.Viper.Endpoints;
using RENNONOR.Products.Viper.Listeners;

namespace RENNONOR.Products.Viper {
	public class ViperPProduct : ViperProduct {
		#region Overrides
		public override USB_PID ProductIdentifier { get {
				return USB_PID.VIPERP_APP;
			}
		}
		public override string CodeName { get {
				return "Viper P";
			}
		}
		public override string MarketingName { get {
				return "Elite SuperAmp PS4";
			}
		}
		public override string ConsoleName { get {
				return "PlayStation";
			}
		}
		public override List<ProductEndpoint> Endpoints { get {
				return new List<ProductEndpoint> { ApplicationEndpoint, BootloaderEndpoint };
			}
		}
		protected override HashSet<ProductSetting> FakeSettings {
			get {
				var fakeSettings = base.FakeSettings;
				// Adds a GAME surround mode setting to the fake settings inherited from the base
				// class.
				fakeSettings.Add(new SurroundPresetModeSetting(SURROUND_PRESET_MODE.GAME));
				return fakeSettings;
			}
		}
		#endregion

		#region Settings
		public SURROUND_PRESET_MODE SurroundPresetMode {
			get {
				return _surroundPresetModeSetting.Mode;
			}
			set {
				// A null cache means no mode is known yet, so the first assignment always applies,
				// even if it matches the default.
				if (_surroundPresetModeSetting == null || value != _surroundPresetModeSetting.Mode) {
					_surroundPresetModeSetting = new SurroundPresetModeSetting(value);
					ApplySetting(_surroundPresetModeSetting);
				}
			}
		}
		public override LEDColor DefaultLEDColor {
			get {
				return new LEDColor(0f, 0f, 1f, "Blue", LED_COLOR_TYPE.STANDALONE);
			}
		}
		public IViperPSettingsListener<SURROUND_PRESET_MODE> PSettingsListener { get; set; }
		private SurroundPresetModeSetting _surroundPresetModeSetting;
		#endregion

		public ViperPApplicationEndpoint ApplicationEndpoint { get; private set; }
		public ViperPBootloaderEndpoint BootloaderEndpoint { get; private set; }

		public ViperPProduct() : base() {
			Logger.T("ViperPProduct()");
			ApplicationEndpoint = new ViperPApplicationEndpoint(this);
			BootloaderEndpoint = new ViperPBootloaderEndpoint(this);
		}

		protected override void OnSettingUpdated(ProductSetting setting, bool broadcast = false) {
			// Caching here keeps the getter in step with settings that arrive from the product as
			// well as those applied locally.
			if (setting is SurroundPresetModeSetting surroundPresetModeSetting) {
				this._surroundPresetModeSetting = surroundPresetModeSetting;
				if (broadcast && this.SettingsListener != null) {
					PSettingsListener?.OnPresetModeChanged(surroundPresetModeSetting.Mode);
				}
			} else {
				base.OnSettingUpdated(setting, broadcast);
			}
		}
	}
}
