using System;
using System.Collections.Generic;
using RENNONOR.Core.Products.Air.Endpoints;
using RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS;
using RENNONOR.Core.Products.Air.Listeners;
using RENNONOR.Core.Products.Air.Settings;
using RENNONOR.Core.Products.Air.Workflows;
using RENNONOR.Core.Products.Air.Workflows.Update;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.InputOutputs.FWUpdate;

namespace RENNONOR.Core.Products.Air
{
    /// <summary>
    /// True wireless earbuds over Bluetooth LE with the Audiowise protocol: two earbuds, one
    /// endpoint each. The app connects to one of them (the primary passes the settings on to the
    /// other); the firmware update connects both.
    /// MP firmware has no CS service: it only reports its version and battery voltage, so the
    /// settings below stay unknown (null) on it.
    /// </summary>
    public class AirPearlProduct : Product
    {
        #region Product required

        public override USB_PID ProductIdentifier => USB_PID.AIR_PEARL_TB;
        public override string CodeName => PRODUCT_CODE_NAME.AIR_PEARL;
        public override string MarketingName => PRODUCT_MARKETING_NAME.AIR_PEARL;
        public override string ConsoleName => PRODUCT_CONSOLE_NAME.NOT_APPLICABLE;

        #endregion

        #region Endpoints

        public AirPearlEndpoint Endpoint1 { get; set; }

        public AirPearlEndpoint Endpoint2 { get; set; }

        /// <summary>
        /// Both earbuds, Endpoint1 first.
        /// </summary>
        public override List<ProductEndpoint> Endpoints
        {
            get
            {
                var endpoints = new List<ProductEndpoint>();
                if (Endpoint1 != null)
                {
                    endpoints.Add(Endpoint1);
                }
                if (Endpoint2 != null)
                {
                    endpoints.Add(Endpoint2);
                }
                return endpoints;
            }
        }

        #endregion

        /// <summary>
        /// Set by GetMCUVersionTask while loading: MP firmware (major version 0) has no CS service.
        /// </summary>
        public bool IsFirmwareMP { get; set; }

        public IAirPearlSettingsListener SettingsListener { get; set; }

        #region Settings

        private BatteryLevelsSetting _batteryLevelsSetting = null;

        /// <summary>
        /// The last levels the earbuds reported, or null before any.
        /// </summary>
        public BatteryLevels BatteryLevels => _batteryLevelsSetting?.Levels;

        private ButtonFunctionsSetting _buttonFunctionsSetting = null;

        /// <summary>
        /// The function on each tap of each earbud, or null while unknown. A set that is not
        /// valid (a function twice on one earbud, or a function no tap may hold) is refused with a
        /// DuplicateButtonFunctionException; a valid one is applied to the earbuds.
        /// </summary>
        public ButtonFunctions ButtonFunctions
        {
            get { return _buttonFunctionsSetting?.Functions; }
            set
            {
                if (value == null || !value.IsValid())
                {
                    throw new DuplicateButtonFunctionException($"Invalid button functions: {value}");
                }
                if (value != ButtonFunctions)
                {
                    _buttonFunctionsSetting = new ButtonFunctionsSetting(value);
                    ApplySetting(_buttonFunctionsSetting);
                }
            }
        }

        private AudioPresetSetting _audioPresetSetting = null;

        /// <summary>
        /// The active EQ preset, or null while unknown; setting another one applies it.
        /// </summary>
        public AudioPreset AudioPreset
        {
            get { return _audioPresetSetting?.AudioPreset; }
            set
            {
                if (value != null && !value.Equals(AudioPreset))
                {
                    _audioPresetSetting = new AudioPresetSetting(new AudioPreset(value.Mode));
                    ApplySetting(_audioPresetSetting);
                }
            }
        }

        /// <summary>
        /// The presets the earbuds hold, in the order the app lists them.
        /// </summary>
        public List<AudioPreset> AllAudioPresets
        {
            get
            {
                return new List<AudioPreset>()
                {
                    new AudioPreset(AUDIO_PRESET_MODE.SIGNATURE_SOUND),
                    new AudioPreset(AUDIO_PRESET_MODE.BASS_BOOST),
                    new AudioPreset(AUDIO_PRESET_MODE.BASS_AND_TREBLE_BOOST),
                    new AudioPreset(AUDIO_PRESET_MODE.VOCAL_BOOST),
                };
            }
        }

        private GameModeEnabledSetting _gameModeEnabledSetting = null;

        /// <summary>
        /// Game mode (low latency); false while unknown. Setting another value applies it.
        /// </summary>
        public bool GameModeEnabled
        {
            get { return _gameModeEnabledSetting != null && _gameModeEnabledSetting.Enabled; }
            set
            {
                if (_gameModeEnabledSetting == null || value != _gameModeEnabledSetting.Enabled)
                {
                    _gameModeEnabledSetting = new GameModeEnabledSetting(value);
                    ApplySetting(_gameModeEnabledSetting);
                }
            }
        }

        #endregion

        protected override HashSet<ProductSetting> MockSettings
        {
            get
            {
                return new HashSet<ProductSetting>()
                {
                    new BatteryLevelsSetting(Core.Utilities.Utilities.Random(0f, 1f), Core.Utilities.Utilities.Random(0f, 1f)),
                    new ButtonFunctionsSetting(ButtonFunctions.DefaultButtonFunctions()),
                    new AudioPresetSetting(new AudioPreset(AUDIO_PRESET_MODE.SIGNATURE_SOUND)),
                    new GameModeEnabledSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5),
                };
            }
        }

        /// <summary>
        /// Game mode can also be toggled on the earbuds (a tap function), so it is polled. MP
        /// firmware has nothing to poll.
        /// </summary>
        protected override HashSet<Type> PollSettingTypes => IsFirmwareMP ? null : new HashSet<Type>() { typeof(GameModeEnabledSetting) };

        public AirPearlProduct() : base()
        {
            Logger.T();

            Endpoint1 = new AirPearlEndpoint();
            Endpoint2 = new AirPearlEndpoint();

            RegisterEndpointActionHandlers();
        }

        #region Workflow Calls

        protected override void Load(LoadProductWorkflowInput input)
        {
            WorkflowManager.Run(new LoadAirPearlWorkflow(input));
        }

        /// <summary>
        /// The unload workflow disconnects the application endpoint: here the earbud that is
        /// connected.
        /// </summary>
        protected override void Unload(UnloadProductWorkflowInput input)
        {
            ApplicationEndpoint = ConnectedEndpoint ?? Endpoint1;
            base.Unload(input);
        }

        protected override void ApplySetting(ApplySettingWorkflowInput input)
        {
            WorkflowManager.Run(new ApplySettingWorkflow(input));
        }

        protected override void PollSettings(PollSettingsWorkflowInput input)
        {
            WorkflowManager.Run(new PollAirPearlSettingsWorkflow(input));
        }

        protected override void RestoreDefaults(RestoreDefaultsWorkflowInput input)
        {
            WorkflowManager.Run(new RestoreAirPearlDefaultsWorkflow(input));
        }

        protected override void UpdateFirmware(UpdateFWWorkflowInput input)
        {
            WorkflowManager.Run(new UpdateAirPearlWorkflow(input));
        }

        #endregion

        #region Events

        /// <summary>
        /// The earbuds report their battery levels as CS events.
        /// </summary>
        protected override void RegisterEndpointEventMessageClasses()
        {
            foreach (ProductEndpoint endpoint in Endpoints)
            {
                endpoint.RegisterEventMessages(new List<EventIOMessage>
                {
                    new BatteryLevelsEventMessage(),
                });
            }
        }

        protected override void OnEventMessageReceived(ProductEndpoint endpoint, EventIOMessage eventMsg)
        {
            Logger.I($"endpoint: {endpoint}, eventMsg: {eventMsg}");

            try
            {
                switch (eventMsg)
                {
                    case BatteryLevelsEventMessage batteryLevels:
                        OnSettingUpdated(new BatteryLevelsSetting(batteryLevels.LeftLevel, batteryLevels.RightLevel), true);
                        break;
                    default:
                        base.OnEventMessageReceived(endpoint, eventMsg);
                        break;
                }
            }
            catch (Exception e)
            {
                Logger.E($"Exception: {e}");
            }
        }

        #endregion

        /// <summary>
        /// Keeps the last value of each setting; broadcast updates (events, polls, restores,
        /// failed applies) go to the listener.
        /// </summary>
        protected override void OnSettingUpdated(ProductSetting setting, bool broadcast = false)
        {
            base.OnSettingUpdated(setting, broadcast);

            Logger.D($"setting: {setting}");

            switch (setting)
            {
                case BatteryLevelsSetting batteryLevelsSetting:
                    _batteryLevelsSetting = batteryLevelsSetting;
                    if (broadcast)
                    {
                        SettingsListener?.OnBatteryLevelsUpdated(batteryLevelsSetting.Levels);
                    }
                    break;
                case ButtonFunctionsSetting buttonFunctionsSetting:
                    _buttonFunctionsSetting = buttonFunctionsSetting;
                    if (broadcast)
                    {
                        SettingsListener?.OnButtonFunctionsUpdated(buttonFunctionsSetting.Functions);
                    }
                    break;
                case AudioPresetSetting audioPresetSetting:
                    _audioPresetSetting = audioPresetSetting;
                    if (broadcast)
                    {
                        SettingsListener?.OnAudioPresetUpdated(audioPresetSetting.Mode);
                    }
                    break;
                case GameModeEnabledSetting gameModeEnabledSetting:
                    _gameModeEnabledSetting = gameModeEnabledSetting;
                    if (broadcast)
                    {
                        SettingsListener?.OnGameModeEnabledUpdated(gameModeEnabledSetting.Enabled);
                    }
                    break;
            }
        }
    }
}
