using System.Collections.Generic;
using RENNONOR.Core.Products.Listeners;
using RENNONOR.Core.Products.S700v1.Endpoints;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.S700v1
{
    /// <summary>
    /// The PlayStation model, which adds the surround mode.
    /// </summary>
    public class S700v1PProduct : S700v1Product
    {
        private SurroundPresetModeSetting _surroundPresetModeSetting;

        /// <summary>
        /// Setting the current mode again sends nothing; a new mode is cached before it is
        /// applied, so the getter reports it at once.
        /// </summary>
        public SURROUND_PRESET_MODE SurroundPresetMode
        {
            get => _surroundPresetModeSetting.Mode;
            set
            {
                if (value != _surroundPresetModeSetting.Mode)
                {
                    _surroundPresetModeSetting = new SurroundPresetModeSetting(value);
                    ApplySetting(_surroundPresetModeSetting);
                }
            }
        }

        public IPresetSettingsListener<SURROUND_PRESET_MODE> PSettingsListener { get; set; }

        public override USB_PID ProductIdentifier => USB_PID.S700v1P_RX_APP;
        public override string CodeName => PRODUCT_CODE_NAME.S700v1P_RX;
        public override string MarketingName => PRODUCT_MARKETING_NAME.S700v1P_RX;
        public override string ConsoleName => PRODUCT_CONSOLE_NAME.S700v1P;

        public S700v1PProduct() : base()
        {
            Logger.T();

            ApplicationEndpoint = new S700v1PApplicationEndpoint();
            BootloaderEndpoint = new S700v1PBootloaderEndpoint();

            RegisterEndpointActionHandlers();
        }

        protected override void OnSettingUpdated(ProductSetting setting, bool broadcast = false)
        {
            base.OnSettingUpdated(setting, broadcast);

            if (setting is SurroundPresetModeSetting s)
            {
                _surroundPresetModeSetting = s;
                if (broadcast)
                {
                    PSettingsListener?.OnPresetModeChanged(s.Mode);
                }
            }
        }

        protected override HashSet<ProductSetting> MockSettings
        {
            get
            {
                var settings = base.MockSettings;
                settings.Add(new SurroundPresetModeSetting(SURROUND_PRESET_MODE.GAME));
                return settings;
            }
        }
    }
}
