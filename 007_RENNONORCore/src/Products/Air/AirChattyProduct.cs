using System;
using System.Collections.Generic;
using RENNONOR.Core.Products.Air.Endpoints;
using RENNONOR.Core.Products.Air.Listeners;
using RENNONOR.Core.Products.Air.Settings;
using RENNONOR.Core.Products.Air.Workflows;
using RENNONOR.Core.Products.Air.Workflows.Update;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.InputOutputs.FWUpdate;

namespace RENNONOR.Core.Products.Air
{
    /// <summary>
    /// A single Audiowise unit over Bluetooth LE. It speaks only the OTA (VELROVIO) messages: the
    /// app reads its version and battery, and updates its firmware.
    /// </summary>
    public class AirChattyProduct : Product
    {
        #region Product required

        public override USB_PID ProductIdentifier => USB_PID.AIR_CHATTY;
        public override string CodeName => PRODUCT_CODE_NAME.AIR_CHATTY;
        public override string MarketingName => PRODUCT_MARKETING_NAME.AIR_CHATTY;
        public override string ConsoleName => PRODUCT_CONSOLE_NAME.NOT_APPLICABLE;

        #endregion

        public IAirChattySettingsListener SettingsListener { get; set; }

        private AirChattyBatteryLevelSetting _batteryLevelSetting = null;

        /// <summary>
        /// The last level the unit reported, or null before any.
        /// </summary>
        public AirChattyBatteryLevel BatteryLevel => _batteryLevelSetting?.Level;

        protected override HashSet<ProductSetting> MockSettings
        {
            get
            {
                return new HashSet<ProductSetting>()
                {
                    new AirChattyBatteryLevelSetting(Core.Utilities.Utilities.Random(0f, 1f)),
                };
            }
        }

        /// <summary>
        /// The unit sends no events, so its battery is polled.
        /// </summary>
        protected override HashSet<Type> PollSettingTypes => new HashSet<Type>() { typeof(AirChattyBatteryLevelSetting) };

        public AirChattyProduct() : base()
        {
            Logger.T();

            ApplicationEndpoint = new AirChattyEndpoint();

            RegisterEndpointActionHandlers();
        }

        #region Workflow Calls

        protected override void Load(LoadProductWorkflowInput input)
        {
            WorkflowManager.Run(new LoadAirChattyWorkflow(input));
        }

        protected override void PollSettings(PollSettingsWorkflowInput input)
        {
            WorkflowManager.Run(new PollAirChattySettingsWorkflow(input));
        }

        protected override void UpdateFirmware(UpdateFWWorkflowInput input)
        {
            WorkflowManager.Run(new UpdateAirChattyWorkflow(input));
        }

        #endregion

        /// <summary>
        /// Keeps the last battery level; broadcast updates (polls) go to the listener.
        /// </summary>
        protected override void OnSettingUpdated(ProductSetting setting, bool broadcast = false)
        {
            base.OnSettingUpdated(setting, broadcast);

            Logger.D($"setting: {setting}");

            if (setting is AirChattyBatteryLevelSetting batteryLevelSetting)
            {
                _batteryLevelSetting = batteryLevelSetting;
                if (broadcast)
                {
                    SettingsListener?.OnBatteryLevelUpdated(batteryLevelSetting.Level);
                }
            }
        }
    }
}
