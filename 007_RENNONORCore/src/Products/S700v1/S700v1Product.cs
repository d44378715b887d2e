using System;
using System.Collections.Generic;
using System.Linq;
using RENNONOR.Core.Products.S700v1.Listeners;
using RENNONOR.Core.Products.S700v1.Settings;
using RENNONOR.Core.Products.S700v1.Workflows;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Viper;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using GamePresetSetting = RENNONOR.Core.Products.Viper.Settings.GamePresetSetting;

namespace RENNONOR.Core.Products.S700v1
{
    /// <summary>
    /// The Stealth 700 (first generation) headset, PlayStation and Xbox models. Keeps the last
    /// known value of each setting; OnSettingUpdated replaces the cached setting objects, and the
    /// property setters build a new setting and pass it to ApplySetting only when the value
    /// changes.
    /// </summary>
    public class S700v1Product : Product
    {
        #region Private Members

        private SHHEnabledSetting _shhEnabledSetting;
        private MicMonitorLevelSetting _micMonitorLevelSetting;
        private ChatBoostEnabledSetting _chatBoostEnabledSetting;
        private ActiveVoiceCancellationEnabledSetting _activeVoiceCancellationEnabledSetting;
        private MicNoiseGateEnabledSetting _micNoiseGateEnabledSetting;
        private VoicePromptsLevelSetting _voicePromptsLevelSetting;
        private TonesLevelSetting _tonesLevelSetting;
        private GamePresetSetting _gamePresetSetting;
        private List<AudioPreset> _allGamePresets = new List<AudioPreset>();

        #endregion

        #region Public Members

        public bool SHHEnabled
        {
            get => _shhEnabledSetting.Enabled;
            set
            {
                if (value != _shhEnabledSetting.Enabled)
                {
                    _shhEnabledSetting = new SHHEnabledSetting(value);
                    ApplySetting(_shhEnabledSetting);
                }
            }
        }

        public float MicMonitorLevel
        {
            get => _micMonitorLevelSetting.Level;
            set
            {
                if (value != _micMonitorLevelSetting.Level)
                {
                    _micMonitorLevelSetting = new MicMonitorLevelSetting(value);
                    ApplySetting(_micMonitorLevelSetting);
                }
            }
        }

        public bool ChatBoostEnabled
        {
            get => _chatBoostEnabledSetting.Enabled;
            set
            {
                if (value != _chatBoostEnabledSetting.Enabled)
                {
                    _chatBoostEnabledSetting = new ChatBoostEnabledSetting(value);
                    ApplySetting(_chatBoostEnabledSetting);
                }
            }
        }

        public bool ActiveVoiceCancellationEnabled
        {
            get => _activeVoiceCancellationEnabledSetting.Enabled;
            set
            {
                if (value != _activeVoiceCancellationEnabledSetting.Enabled)
                {
                    _activeVoiceCancellationEnabledSetting = new ActiveVoiceCancellationEnabledSetting(value);
                    ApplySetting(_activeVoiceCancellationEnabledSetting);
                }
            }
        }

        public bool MicNoiseGateEnabled
        {
            get => _micNoiseGateEnabledSetting.Enabled;
            set
            {
                if (value != _micNoiseGateEnabledSetting.Enabled)
                {
                    _micNoiseGateEnabledSetting = new MicNoiseGateEnabledSetting(value);
                    ApplySetting(_micNoiseGateEnabledSetting);
                }
            }
        }

        public float VoicePromptsLevel
        {
            get => _voicePromptsLevelSetting.Level;
            set
            {
                if (value != _voicePromptsLevelSetting.Level)
                {
                    _voicePromptsLevelSetting = new VoicePromptsLevelSetting(value);
                    ApplySetting(_voicePromptsLevelSetting);
                }
            }
        }

        public float TonesLevel
        {
            get => _tonesLevelSetting.Level;
            set
            {
                if (value != _tonesLevelSetting.Level)
                {
                    _tonesLevelSetting = new TonesLevelSetting(value);
                    ApplySetting(_tonesLevelSetting);
                }
            }
        }

        /// <summary>
        /// The active game EQ preset. A null value or the current mode sends nothing.
        /// </summary>
        public AudioPreset GamePresetModeSetting
        {
            get => _gamePresetSetting?.AudioPreset;
            set
            {
                if (value != null && (_gamePresetSetting == null || value.Mode != _gamePresetSetting.Mode))
                {
                    _gamePresetSetting = new GamePresetSetting(new AudioPreset(value.Mode));
                    ApplySetting(_gamePresetSetting);
                }
            }
        }

        /// <summary>
        /// The four built-in game EQ presets the headset has (it stores no custom EQ), built once.
        /// </summary>
        public virtual List<AudioPreset> AllGamePresets
        {
            get
            {
                if (!_allGamePresets.Any())
                {
                    _allGamePresets.Add(new AudioPreset(AUDIO_PRESET_MODE.SIGNATURE_SOUND));
                    _allGamePresets.Add(new AudioPreset(AUDIO_PRESET_MODE.BASS_BOOST));
                    _allGamePresets.Add(new AudioPreset(AUDIO_PRESET_MODE.BASS_AND_TREBLE_BOOST));
                    _allGamePresets.Add(new AudioPreset(AUDIO_PRESET_MODE.VOCAL_BOOST));
                }
                return _allGamePresets;
            }
        }

        public IS700v1SettingsListener SettingsListener { get; set; }

        #endregion

        #region Constructors / Destructor

        public S700v1Product() : base()
        {
            Logger.T();
        }

        #endregion

        #region Protected Methods

        protected override void Load(LoadProductWorkflowInput input)
        {
            WorkflowManager.Run(new LoadS700v1Workflow(input));
        }

        /// <summary>
        /// Polling stops and queued workflows are dropped before the base unload, so nothing runs
        /// against an unloaded product.
        /// </summary>
        protected override void Unload(UnloadProductWorkflowInput input)
        {
            StopPollSettingsTimer();

            WorkflowManager.ClearQueue();

            base.Unload(input);
        }

        protected override void PollSettings(PollSettingsWorkflowInput input)
        {
            WorkflowManager.Run(new PollS700v1SettingsWorkflow(input));
        }

        protected override void ApplySetting(ApplySettingWorkflowInput input)
        {
            WorkflowManager.Run(new ApplyS700v1SettingWorkflow(input));
        }

        /// <summary>
        /// The base records the setting first; each known type then replaces its cached field.
        /// Listeners are told only when broadcast is true and a listener is set.
        /// </summary>
        protected override void OnSettingUpdated(ProductSetting setting, bool broadcast = false)
        {
            base.OnSettingUpdated(setting, broadcast);

            Logger.D($"setting: {setting}");

            switch (setting)
            {
                case SHHEnabledSetting shes:
                    _shhEnabledSetting = shes;
                    if (broadcast && SettingsListener != null)
                    {
                        SettingsListener.OnSHHEnabledChanged(shes.Enabled);
                    }
                    break;

                case MicMonitorLevelSetting mmls:
                    _micMonitorLevelSetting = mmls;
                    if (broadcast && SettingsListener != null)
                    {
                        SettingsListener.OnMicMonitorLevelChanged(mmls.Level);
                    }
                    break;

                case ChatBoostEnabledSetting cbes:
                    _chatBoostEnabledSetting = cbes;
                    if (broadcast && SettingsListener != null)
                    {
                        SettingsListener.OnChatBoostEnabledChanged(cbes.Enabled);
                    }
                    break;

                case ActiveVoiceCancellationEnabledSetting avces:
                    _activeVoiceCancellationEnabledSetting = avces;
                    if (broadcast && SettingsListener != null)
                    {
                        SettingsListener.OnActiveVoiceCancellationEnabledChanged(avces.Enabled);
                    }
                    break;

                case MicNoiseGateEnabledSetting mnges:
                    _micNoiseGateEnabledSetting = mnges;
                    if (broadcast && SettingsListener != null)
                    {
                        SettingsListener.OnMicNoiseGateEnabledChanged(mnges.Enabled);
                    }
                    break;

                case VoicePromptsLevelSetting vpls:
                    _voicePromptsLevelSetting = vpls;
                    if (broadcast && SettingsListener != null)
                    {
                        SettingsListener.OnVoicePromptsLevelChanged(vpls.Level);
                    }
                    break;

                case TonesLevelSetting tls:
                    _tonesLevelSetting = tls;
                    if (broadcast && SettingsListener != null)
                    {
                        SettingsListener.OnTonesLevelChanged(tls.Level);
                    }
                    break;

                case GamePresetSetting gps:
                    _gamePresetSetting = gps;
                    break;
            }
        }

        /// <summary>
        /// An empty set (not null) starts the poll timer after the load; the poll reads the whole
        /// snapshot anyway.
        /// </summary>
        protected override HashSet<Type> PollSettingTypes
        {
            get
            {
                return new HashSet<Type>();
            }
        }

        protected override HashSet<ProductSetting> MockSettings
        {
            get
            {
                return new HashSet<ProductSetting>()
                {
                    new SHHEnabledSetting(Core.Utilities.Utilities.Random(0, 1.0f) > 0.5f),
                    new MicMonitorLevelSetting(Core.Utilities.Utilities.Random(0f, 1.0f)),
                    new ChatBoostEnabledSetting(Core.Utilities.Utilities.Random(0f, 1.0f) > 0.5f),
                    new ActiveVoiceCancellationEnabledSetting(Core.Utilities.Utilities.Random(0f, 1.0f) > 0.5f),
                    new MicNoiseGateEnabledSetting(Core.Utilities.Utilities.Random(0f, 1.0f) > 0.5f),
                    new VoicePromptsLevelSetting(Core.Utilities.Utilities.Random(0f, 1.0f)),
                    new TonesLevelSetting(Core.Utilities.Utilities.Random(0f, 1.0f)),
                    new GamePresetSetting(new AudioPreset(AUDIO_PRESET_MODE.SIGNATURE_SOUND))
                };
            }
        }

        #endregion
    }
}
