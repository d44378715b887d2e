using RENNONOR.Core.Products.Listeners;
using RENNONOR.Core.Products.Settings;

using RENNONOR.Core.Products.Viper.Endpoints;

namespace RENNONOR.Core.Products.Viper
{
    /// <summary>
    /// Implementation of a ViperPProduct.
    /// </summary>
    public class ViperPProduct : ViperProduct
    {
        /// <summary>
        /// This field holds the last known surround mode. The property setter replaces it, and
        /// device reports replace it through OnSettingUpdated.
        /// </summary>
        SurroundPresetModeSetting _surroundPresetModeSetting;
        /// <summary>
        /// Gets or sets the mode of the surround sound profile.
        /// </summary>
        /// <value>The mode of the surround sound profile.</value>
        public SURROUND_PRESET_MODE SurroundPresetMode
        {
            get => _surroundPresetModeSetting.Mode;
            set
            {
                // Setting the current mode again does nothing, so no write reaches the hardware
                // and nothing is re-applied.
                if (_surroundPresetModeSetting == null || value != _surroundPresetModeSetting.Mode)
                {
                    // A new setting object is created rather than changing the existing one, and
                    // it is stored before being applied so the getter reports the new mode at
                    // once.
                    _surroundPresetModeSetting = new SurroundPresetModeSetting(value);
                    ApplySetting(_surroundPresetModeSetting);
                }
            }
        }
        /// <summary>
        /// Gets the default LED light.
        /// </summary>
        /// <value>The default LED color.</value>
        public override LEDColor DefaultLEDColor => new LEDColor(0, 0, 1f, "Blue", default(LED_COLOR_TYPE));
        /// <summary>
        /// Gets or sets the preset settings listener.
        /// </summary>
        /// <value>The preset settings listener.</value>
        public IPresetSettingsListener<SURROUND_PRESET_MODE> PSettingsListener { get; set; }
        /// <summary>
        /// Gets the product identifier.
        /// </summary>
        /// <value>The product identifier.</value>
        public override USB_PID ProductIdentifier => USB_PID.VIPERP_APP;
        /// <summary>
        /// Gets the source code name.
        /// </summary>
        /// <value>The source code name.</value>
        public override string CodeName => "ViperP";
        /// <summary>
        /// Gets the marketing name.
        /// </summary>
        /// <value>The marketing name.</value>
        public override string MarketingName => "SuperAmp™";
        /// <summary>
        /// Gets the console name.
        /// </summary>
        /// <value>The console name.</value>
        public override string ConsoleName => "PlayStation";

        protected override System.Collections.Generic.HashSet<ProductSetting> MockSettings
        {
            get
            {
                var mockSettings = base.MockSettings;
                // Mock data adds GAME as the starting surround mode on top of the base product's
                // mock settings.
                mockSettings.Add(new SurroundPresetModeSetting(SURROUND_PRESET_MODE.GAME));
                return mockSettings;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:RENNONOR.Core.Products.Viper.ViperPProduct"/> class.
        /// </summary>
        public ViperPProduct() : base()
        {
            Logger.T("");
            // The endpoints are assigned before the handlers are registered, so registration sees
            // the ViperP endpoints.
            ApplicationEndpoint = new ViperPApplicationEndpoint();
            BootloaderEndpoint = new ViperPBootloaderEndpoint();
            RegisterEndpointActionHandlers();
        }

        protected override void OnSettingUpdated(ProductSetting setting, bool broadcast = false)
        {
            // Surround-mode settings are handled here and are not passed on to the base class.
            // Every other setting goes to the base handler.
            if (setting is SurroundPresetModeSetting s)
            {
                // The cached setting is updated whether or not a broadcast follows, so the getter
                // always shows the latest reported mode.
                _surroundPresetModeSetting = s;
                // The surround listener is called only for a broadcast update, and only when the
                // general SettingsListener is also attached. With no PSettingsListener set, the
                // update is stored silently.
                if (broadcast && SettingsListener != null)
                    PSettingsListener?.OnPresetModeChanged(s.Mode);
            }
            else
                base.OnSettingUpdated(setting, broadcast);
        }
    }
}
