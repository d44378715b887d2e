/*
 * Models a device product whose state is a set of typed settings: OnSettingUpdated sorts each
 * incoming setting by type into its own field and, when asked to broadcast, tells
 * SettingsListener. The public properties read those fields, and their setters replace the field
 * with a new setting and push it through ApplySetting. Game presets add a custom EQ flow: start
 * stashes the active preset, preview sends band levels without storing them, and commit or abort
 * either stores and activates the new preset or restores the stash, clearing it in every case.
 * After a real load a poll timer runs; it is stopped when no endpoint is connected, and poll
 * results come back through OnWorkflowFinished.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using RENNONOR.Platform;
using RENNONOR.Products.Endpoints;
using RENNONOR.Products.S700v2.Listeners;
using RENNONOR.Products.S700v2.Settings;
using RENNONOR.Products.S700v2.Workflows;
using RENNONOR.Products.S700v2.Workflows.InputOutputs;
using RENNONOR.Products.Settings;
using RENNONOR.Products.Workflows;
using RENNONOR.Products.Workflows.InputOutputs;
using RENNONOR.Utilities;

namespace RENNONOR.Products.S700v2
{

    // ================================================================================ //
    // S700v2Product                                                                    //
    // ================================================================================ //

    public class S700v2Product : Product
    {

        // ================================================================================ //
        // Settings                                                                         //
        // ================================================================================ //

        // The battery info setting
        private Settings.BatteryInfoSetting _batteryInfoSetting;
        /// <summary>
        /// Each of these fields holds the latest setting object of its type, set by
        /// OnSettingUpdated or replaced locally by a property setter when a new value is applied;
        /// each stays null until the first setting of its type arrives.
        /// </summary>
        private S700v2.Settings.ConsoleConnectionSetting _consoleLinkSetting;
        private Products.Settings.SHHEnabledSetting _shhEnabledSetting;
        private Settings.SHHLevelSetting _shhLevelSetting;
        private Settings.MicMonitorEnabledSetting _micMonitorEnabledSetting;
        private Settings.MicMonitorLevelSetting _micMonitorLevelSetting;
        private Products.Settings.ChatBoostEnabledSetting _chatBoostEnabledSetting;
        private Settings.RemappableEncoderFunctionSetting _remappableEncoderFunctionSetting;
        private Settings.RemappableButtonFunctionSetting _remappableButtonFunctionSetting;
        private Products.Settings.MicNoiseGateEnabledSetting _micNoiseGateEnabledSetting;
        private Settings.VoicePromptsLevelSetting _voicePromptsLevelSetting;
        private Settings.TonesLevelSetting _tonesLevelSetting;
        /// <summary>
        /// Last known game preset state; besides OnSettingUpdated, the ActiveGamePreset setter and
        /// the abort path replace it, and the commit path writes its GameCustomEQ.
        /// </summary>
        private Settings.GamePresetSetting _gamePresetSetting;

        /// <summary>
        /// Non-null only between StartCustomEQGamePresetCreationTransaction and the matching commit
        /// or abort; preview and commit check it to tell whether a transaction is open.
        /// </summary>
        private GamePreset _stashedActiveGamePreset;
        /// <summary>
        /// Cached custom preset, created on the first read of CustomGamePreset with mid-level bands
        /// if nothing has set it.
        /// </summary>
        private GamePreset _customPresetSetting;

        // The last known battery info
        public BatteryInfo BatteryInfo
        {
            get
            {
                // Returns the info of the last BatteryInfoSetting stored, so one must have arrived
                // through OnSettingUpdated first.
                return _batteryInfoSetting.Info;
            }
        }

        // True if the console is connected
        public bool IsConsoleConnected
        {
            get
            {
                return _consoleLinkSetting.IsConnected;
            }
        }

        // The current game level
        public virtual float GameLevel
        {
            get
            {
                // Each subclass supplies the level; the base property only throws.
                throw new Exception("Template method.  Override in subclass.");
            }
        }

        // The SHH Enabled setting
        public bool SHHEnabled
        {
            get
            {
                return _shhEnabledSetting.Enabled;
            }
            set
            {
                // Setting the same value again sends nothing; a new value first replaces the
                // stored setting, so the getter reflects it right away, and then goes out through
                // ApplySetting.
                if (value != _shhEnabledSetting.Enabled)
                {
                    _shhEnabledSetting = new Products.Settings.SHHEnabledSetting(value);
                    this.ApplySetting(_shhEnabledSetting);
                }
            }
        }

        // The SHH Level setting
        public float SHHLevel
        {
            get
            {
                return _shhLevelSetting.Level;
            }
            set
            {
                // Floats compare exactly here, so setting 0.5 over 0.5 sends nothing, while
                // 0.50001 over 0.5 sends a new level.
                if (value != _shhLevelSetting.Level)
                {
                    _shhLevelSetting = new Settings.SHHLevelSetting(value);
                    this.ApplySetting(_shhLevelSetting);
                }
            }
        }

        // The Mic Monitor Enabled setting
        public bool MicMonitorSetting
        {
            get
            {
                return _micMonitorEnabledSetting.Enabled;
            }
            set
            {
                if (value != _micMonitorEnabledSetting.Enabled)
                {
                    _micMonitorEnabledSetting = new Settings.MicMonitorEnabledSetting(value);
                    this.ApplySetting(_micMonitorEnabledSetting);
                }
            }
        }

        // The Mic Monitor Level setting
        public float MicMonitorLevel
        {
            get
            {
                return _micMonitorLevelSetting.Level;
            }
            set
            {
                if (value != _micMonitorLevelSetting.Level)
                {
                    _micMonitorLevelSetting = new Settings.MicMonitorLevelSetting(value);
                    this.ApplySetting(_micMonitorLevelSetting);
                }
            }
        }

        // The Chat Boost Enabled setting
        public bool ChatBoostEnabled
        {
            get
            {
                return _chatBoostEnabledSetting.Enabled;
            }
            set
            {
                if (value != _chatBoostEnabledSetting.Enabled)
                {
                    _chatBoostEnabledSetting = new Products.Settings.ChatBoostEnabledSetting(value);
                    this.ApplySetting(_chatBoostEnabledSetting);
                }
            }
        }

        // The Remappable Encoder Function setting
        public REMAPPABLE_ENCODER_FUNCTION RemappableEncoderFunction
        {
            get
            {
                return _remappableEncoderFunctionSetting.Function;
            }
            set
            {
                if (value != _remappableEncoderFunctionSetting.Function)
                {
                    _remappableEncoderFunctionSetting = new Settings.RemappableEncoderFunctionSetting(value);
                    this.ApplySetting(_remappableEncoderFunctionSetting);
                }
            }
        }

        // The list of possible Remappable Encoder Functions currentl
        public virtual List<REMAPPABLE_ENCODER_FUNCTION> AllRemappableEncoderFunctions
        {
            get
            {
                // A fresh list is built on each call, so callers may change it without affecting
                // the product.
                return new List<REMAPPABLE_ENCODER_FUNCTION>() {
                    REMAPPABLE_ENCODER_FUNCTION.CHAT_LEVEL,
                    REMAPPABLE_ENCODER_FUNCTION.TONES_LEVEL,
                    REMAPPABLE_ENCODER_FUNCTION.SHH_LEVEL
                };
            }
        }

        // The Remappable Button Function setting
        public REMAPPABLE_BUTTON_FUNCTION RemappableButtonFunction
        {
            get
            {
                return _remappableButtonFunctionSetting.Function;
            }
            set
            {
                if (value != _remappableButtonFunctionSetting.Function)
                {
                    _remappableButtonFunctionSetting = new Settings.RemappableButtonFunctionSetting(value);
                    this.ApplySetting(_remappableButtonFunctionSetting);
                }
            }
        }

        // The list of possible Remappable Button Functions
        public virtual List<REMAPPABLE_BUTTON_FUNCTION> AllRemappableButtonFunctions
        {
            get
            {
                // Built fresh on each call, like the encoder function list.
                return new List<REMAPPABLE_BUTTON_FUNCTION>() {
                    REMAPPABLE_BUTTON_FUNCTION.SSH_ENABLED_TOGGLE,
                    REMAPPABLE_BUTTON_FUNCTION.CHAT_BOOST_TOGGLE,
                    REMAPPABLE_BUTTON_FUNCTION.MIC_MONITOR_TOGGLE
                };
            }
        }

        // The Mic Noise Gate Enabled setting
        public bool MicNoiseGateEnabled
        {
            get
            {
                return _micNoiseGateEnabledSetting.Enabled;
            }
            set
            {
                if (value != _micNoiseGateEnabledSetting.Enabled)
                {
                    _micNoiseGateEnabledSetting = new Products.Settings.MicNoiseGateEnabledSetting(value);
                    this.ApplySetting(_micNoiseGateEnabledSetting);
                }
            }
        }

        // The voice prompts level
        public float VoicePromptsLevel
        {
            get
            {
                return _voicePromptsLevelSetting.Level;
            }
            set
            {
                if (value != _voicePromptsLevelSetting.Level)
                {
                    _voicePromptsLevelSetting = new Settings.VoicePromptsLevelSetting(value);
                    this.ApplySetting(_voicePromptsLevelSetting);
                }
            }
        }

        // The tones level
        public float TonesLevel
        {
            get
            {
                return _tonesLevelSetting.Level;
            }
            set
            {
                if (value != _tonesLevelSetting.Level)
                {
                    _tonesLevelSetting = new Settings.TonesLevelSetting(value);
                    this.ApplySetting(_tonesLevelSetting);
                }
            }
        }

        // The active game preset
        public GamePreset ActiveGamePreset
        {
            get
            {
                // With no game preset setting yet, the getter falls back to the GAME default and
                // logs a warning.
                if (_gamePresetSetting != null)
                {
                    GAME_PRESET_MODE mode = _gamePresetSetting.Mode;
                    // Check for an unfinished custom game pretset
                    if (mode == GAME_PRESET_MODE.CUSTOM && _gamePresetSetting.GameCustomEQ != null)
                    {
                        // Custom mode with a known EQ returns the cached custom preset, including
                        // its band levels and name.
                        return this.CustomGamePreset;
                    }
                    // Other modes, and custom mode whose EQ is not yet known, yield a new preset
                    // carrying only the mode.
                    return new GamePreset(mode);
                }
                Logger.W("Could not determine active Game Preset, using default");
                return this.DefaultGamePreset;
            }
            set
            {
                // Nothing is sent for a null value, before any game preset setting exists, or when
                // the mode is unchanged, so moving from one custom EQ to another while already in
                // custom mode is not handled by this setter.
                if (value != null && _gamePresetSetting != null && value.Mode != _gamePresetSetting.Mode)
                {
                    // If custom, lazy load the custom preset
                    if (value.Mode == GAME_PRESET_MODE.CUSTOM)
                    {
                        // Create a custom game preset unless undoing an unfinished one
                        if (_gamePresetSetting.GameCustomEQ == null)
                        {
                            // Assigning CustomGamePreset may first send a STORE_CUSTOM setting
                            // when the band levels differ, so storing comes before the ACTIVATE
                            // below.
                            this.CustomGamePreset = value;
                        }
                        // Custom mode is activated by sending the preset's EQ rather than a bare
                        // mode.
                        _gamePresetSetting = new GamePresetSetting(value.CustomEQ);
                        _gamePresetSetting.Subtype = GamePresetSetting.SUBTYPE.ACTIVATE;
                        this.ApplySetting(_gamePresetSetting);
                    }
                    else
                    {
                        _gamePresetSetting = new GamePresetSetting(value.Mode);
                        _gamePresetSetting.Subtype = GamePresetSetting.SUBTYPE.ACTIVATE;
                        this.ApplySetting(_gamePresetSetting);
                    }
                }
            }
        }

        // The custom game preset
        public GamePreset CustomGamePreset
        {
            get
            {
                if (_customPresetSetting != null)
                {
                    return _customPresetSetting;
                }
                Logger.W("No custom Game Preset.");
                // Falls back to a preset with all three bands at 0.5 named Custom; it is cached
                // but not sent to the device.
                _customPresetSetting = new GamePreset(new CustomEQ(0.5f, 0.5f, 0.5f, "Custom"));
                return _customPresetSetting;
            }
            set
            {
                if (value != null)
                {
                    // Only the band levels are compared, so a preset that differs only in name or
                    // mode is not stored. When no custom preset exists yet, the value is always
                    // stored.
                    if (_customPresetSetting == null || _customPresetSetting.CustomEQ.High != value.CustomEQ.High || _customPresetSetting.CustomEQ.Mid != value.CustomEQ.Mid || _customPresetSetting.CustomEQ.Low != value.CustomEQ.Low)
                    {
                        _customPresetSetting = value;
                        // The name is forced onto the caller's object itself, since the stored
                        // preset is that same instance.
                        _customPresetSetting.CustomEQ.Name = "Custom";
                        GamePresetSetting setting = new GamePresetSetting(_customPresetSetting.CustomEQ);
                        // STORE_CUSTOM marks the setting for storage; activation is sent
                        // separately as ACTIVATE by the ActiveGamePreset setter.
                        setting.Subtype = GamePresetSetting.SUBTYPE.STORE_CUSTOM;
                        this.ApplySetting(setting);
                    }
                }
            }
        }

        // The default game preset
        private GamePreset DefaultGamePreset
        {
            get
            {
                // Built new on each read, so callers never share it.
                return new GamePreset(GAME_PRESET_MODE.GAME);
            }
        }

        // The complete list of Game Presets.
        public List<GamePreset> AllGamePresets
        {
            get
            {
                // The four fixed modes come first and the custom preset last; reading it may
                // create the default custom preset.
                return new List<GamePreset>(){
                    new GamePreset(GAME_PRESET_MODE.GAME),
                    new GamePreset(GAME_PRESET_MODE.BOOSTED),
                    new GamePreset(GAME_PRESET_MODE.BOOSTED_PLUS),
                    new GamePreset(GAME_PRESET_MODE.CINEMA),
                    this.CustomGamePreset
                };
            }
        }

        // The settings change listener
        public IS700v2SettingsListener SettingsListener { get; set; }


        // ================================================================================ //
        // Product                                                                          //
        // ================================================================================ //

        protected override HashSet<ProductSetting> FakeSettings
        {
            get
            {
                // Random values for a fake load, with remappable functions fixed to the first
                // entry of each list and no GamePresetSetting; the set is built new on each read
                // so subclasses can add to it.
                return new HashSet<ProductSetting>(){
                    new BatteryInfoSetting(Utilities.Utilities.Random((byte)0, (byte)100), Utilities.Utilities.Random(0.0f, 1.0f) > 0.5),
                    new Settings.ConsoleConnectionSetting(Utilities.Utilities.Random(0.0f, 1.0f) > 0.5),
                    new Products.Settings.SHHEnabledSetting(Utilities.Utilities.Random(0.0f, 1.0f) > 0.5),
                    new Settings.SHHLevelSetting(Utilities.Utilities.Random(0.0f, 1.0f)),
                    new Settings.MicMonitorEnabledSetting(Utilities.Utilities.Random(0.0f, 1.0f) > 0.5),
                    new Settings.MicMonitorLevelSetting(Utilities.Utilities.Random(0.0f, 1.0f)),
                    new Products.Settings.ChatBoostEnabledSetting(Utilities.Utilities.Random(0.0f, 1.0f) > 0.5),
                    new Settings.RemappableEncoderFunctionSetting(REMAPPABLE_ENCODER_FUNCTION.CHAT_LEVEL),
                    new Settings.RemappableButtonFunctionSetting(REMAPPABLE_BUTTON_FUNCTION.SSH_ENABLED_TOGGLE),
                    new Products.Settings.MicNoiseGateEnabledSetting(Utilities.Utilities.Random(0.0f, 1.0f) > 0.5),
                    new Settings.VoicePromptsLevelSetting(Utilities.Utilities.Random(0.0f, 1.0f)),
                    new Settings.TonesLevelSetting(Utilities.Utilities.Random(0.0f, 1.0f)),
                };
            }
        }

        // The default constructor
        public S700v2Product() {
            Logger.T("S700v2Product()");
        }

        // -------------------------------------------------------------------------------- //
        // Game Preset                                                                      //
        // -------------------------------------------------------------------------------- //

        public void StartCustomEQGamePresetCreationTransaction()
        {
            Logger.D("Starting custom game preset creation transaction...");
            // Starting again while a transaction is open only warns and overwrites the stash, so
            // the earlier preset can no longer be restored.
            if (_stashedActiveGamePreset != null)
            {
                Logger.W("*** Replacing already stashed game preset. ***");
            }
            // Saves the preset to restore on abort; if no game preset setting has arrived, this is
            // the GAME default.
            _stashedActiveGamePreset = this.ActiveGamePreset;
        }

        public void PreviewCustomEQGamePreset(GamePreset preset)
        {
            Logger.D("Previewing custom game preset...");
            // Outside a transaction the preview is logged and dropped.
            if (_stashedActiveGamePreset == null)
            {
                Logger.W("*** Previewing a custom game preset while not in a preview transaction... ***");
            }
            else
            {
                // The caller's preset is changed in place: it becomes custom and loses its name
                // and name key, so only band levels are previewed.
                preset.Mode = GAME_PRESET_MODE.CUSTOM;
                preset.CustomEQ.Name = null;
                preset.CustomEQ.NameKey = 0;
                GamePresetSetting setting = new GamePresetSetting(preset.CustomEQ);
                // A preview leaves _gamePresetSetting and the cached custom preset untouched, so
                // aborting only needs to reactivate the stash.
                setting.Subtype = GamePresetSetting.SUBTYPE.PREVIEW_CUSTOM;
                this.ApplySetting(setting);
            }
        }

        public void CommitCustomEQGamePresetCreationTransaction(GamePreset preset)
        {
            Logger.D("Committing custom game preset creation transaction...");
            if (_stashedActiveGamePreset == null)
            {
                // Committing outside a transaction only logs; the stash is still cleared below.
                Logger.E("*** Committing a custom game preset while not in a preview transaction... ***");
            }
            else
            {
                if (preset.CustomEQ != null)
                {
                    // Stores the bands first, sent only if they differ from the cached custom
                    // preset, then marks the current EQ as known so the ActiveGamePreset setter
                    // skips reassigning the custom preset and only sends ACTIVATE.
                    this.CustomGamePreset = preset;
                    _gamePresetSetting.GameCustomEQ = preset.CustomEQ;
                    // ACTIVATE goes out only if the mode differs: a previewed preset is already in
                    // custom mode, so from a non-custom mode the custom EQ is activated, while
                    // from custom mode nothing more is sent.
                    this.ActiveGamePreset = preset;
                }
                else
                {
                    Logger.E("Preset custom EQ is null!");
                    // Without an EQ it falls back to the stashed preset, which the setter sends
                    // only if its mode differs from the current one.
                    this.ActiveGamePreset = _stashedActiveGamePreset;
                }
            }
            // Cleared on every path, so a new transaction must start before the next preview.
            _stashedActiveGamePreset = null;
        }

        public void AbortCustomEQGamePresetCreationTransaction()
        {
            Logger.D(String.Format("Aborting custom game preset creation transaction with stashed preset: {0}", _stashedActiveGamePreset));
            if (_stashedActiveGamePreset == null)
            {
                Logger.E("*** Aborting a custom game preset while not in a preview transaction. ***");
            }
            else
            {
                // The stashed preset is sent back to the device directly, since the
                // ActiveGamePreset setter below skips a value whose mode has not changed.
                GamePreset stashed = _stashedActiveGamePreset;
                // A custom stash restores its EQ; any other mode is restored by mode alone.
                if (stashed.Mode == GAME_PRESET_MODE.CUSTOM)
                {
                    _gamePresetSetting = new GamePresetSetting(stashed.CustomEQ);
                }
                else
                {
                    _gamePresetSetting = new GamePresetSetting(stashed.Mode);
                }
                _gamePresetSetting.Subtype = GamePresetSetting.SUBTYPE.ACTIVATE;
                this.ApplySetting(_gamePresetSetting);
                this.ActiveGamePreset = _stashedActiveGamePreset;
            }
            _stashedActiveGamePreset = null;
        }


        protected override void Load(LoadProductWorkflowInput input)
        {
            // Loading and applying both run as workflows on the WorkflowManager rather than
            // directly.
            this.WorkflowManager.Run(new LoadProductWorkflow(input));
        }
        
        protected override void ApplySetting(ApplySettingWorkflowInput input)
        {
            this.WorkflowManager.Run(new ApplySettingWorkflow(input));
        }

        protected override void OnLoaded(HashSet<ProductSetting> settings, FWVersion runningFWVersion, FWVersion latestFWVersion, FW_RELEASE_PRIORITY fwReleasePriority, FWReleaseNotes fwReleaseNotes)
        {
            // Base handling runs first; polling then starts only for a real load and only when
            // configuration leaves polling enabled.
            base.OnLoaded(settings, runningFWVersion, latestFWVersion, fwReleasePriority, fwReleaseNotes);
            // Start the update timer
            if (!this.IsFakeLoaded && !Configuration.DisablePolling) {
                StartPollSettingsTimer();
            }
        }

        public override void OnEndpointConnectionStateChanged(ProductEndpoint endpoint, CONNECTION_STATE connectionState) {
            // Stop polling if no endpoint is connected
            if (this.ConnectedEndpoint == null) {
                StopPollSettingsTimer();
            }
            base.OnEndpointConnectionStateChanged(endpoint, connectionState);
        }

        protected override void OnSettingUpdated(ProductSetting setting, bool broadcast = false) {
            // Base handling runs before the type dispatch below, and the subclass override in turn
            // calls this first before picking up its own types.
            base.OnSettingUpdated(setting, broadcast);
            Logger.D(String.Format("S700v2.OnSettingUpdated(): {0}", setting));
            // ProductSetting setting, so let's see if we can resolve to the correct specific type!!!
            if (setting is BatteryInfoSetting bis)
            {
                // Each branch stores the setting even without broadcast; the listener is told only
                // when broadcast is true and a listener is set.
                _batteryInfoSetting = bis;
                if (broadcast && this.SettingsListener != null)
                {
                    this.SettingsListener.OnBatteryInfoChanged(bis.Info);
                }
            }
            else if (setting is Settings.ConsoleConnectionSetting ccs)
            {
                _consoleLinkSetting = ccs;
                if (broadcast && this.SettingsListener != null)
                {
                    this.SettingsListener.OnConsoleConnectionChanged(ccs.IsConnected);
                }
            }
            else if (setting is Products.Settings.SHHEnabledSetting shhES)
            {
                _shhEnabledSetting = shhES;
                if (broadcast && this.SettingsListener != null)
                {
                    this.SettingsListener.OnSHHEnabledChanged(shhES.Enabled);
                }
            }
            else if (setting is Settings.SHHLevelSetting shhLS)
            {
                _shhLevelSetting = shhLS;
                if (broadcast && this.SettingsListener != null)
                {
                    this.SettingsListener.OnSHHLevelChanged(shhLS.Level);
                }
            }
            else if (setting is Settings.MicMonitorEnabledSetting mmES)
            {
                _micMonitorEnabledSetting = mmES;
                if (broadcast && this.SettingsListener != null)
                {
                    this.SettingsListener.OnMicMonitorEnabledChanged(mmES.Enabled);
                }
            }
            else if (setting is Settings.MicMonitorLevelSetting mmLS)
            {
                _micMonitorLevelSetting = mmLS;
                if (broadcast && this.SettingsListener != null)
                {
                    this.SettingsListener.OnMicMonitorLevelChanged(mmLS.Level);
                }
            }
            else if (setting is Products.Settings.ChatBoostEnabledSetting cbES)
            {
                _chatBoostEnabledSetting = cbES;
                if (broadcast && this.SettingsListener != null)
                {
                    this.SettingsListener.OnChatBoostEnabledChanged(cbES.Enabled);
                }
            }
            else if (setting is Settings.RemappableEncoderFunctionSetting reFS)
            {
                _remappableEncoderFunctionSetting = reFS;
                if (broadcast && this.SettingsListener != null)
                {
                    this.SettingsListener.OnRemappableEncoderFunctionChanged(reFS.Function);
                }
            }
            else if (setting is Settings.RemappableButtonFunctionSetting rbFS)
            {
                _remappableButtonFunctionSetting = rbFS;
                if (broadcast && this.SettingsListener != null)
                {
                    this.SettingsListener.OnRemappableButtonFunctionChanged(rbFS.Function);
                }
            }
            else if (setting is Products.Settings.MicNoiseGateEnabledSetting mgES)
            {
                _micNoiseGateEnabledSetting = mgES;
                if (broadcast && this.SettingsListener != null)
                {
                    this.SettingsListener.OnMicNoiseGateEnabledChanged(mgES.Enabled);
                }
            }
            else if (setting is Settings.VoicePromptsLevelSetting vpLS)
            {
                _voicePromptsLevelSetting = vpLS;
                if (broadcast && this.SettingsListener != null)
                {
                    this.SettingsListener.OnVoicePromptsLevelChanged(vpLS.Level);
                }
            }
            else if (setting is Settings.TonesLevelSetting tLS)
            {
                _tonesLevelSetting = tLS;
                if (broadcast && this.SettingsListener != null)
                {
                    this.SettingsListener.OnTonesLevelChanged(tLS.Level);
                }
            }
            else if (setting is GamePresetSetting gps)
            {
                // Game preset updates are stored but never passed to the listener.
                _gamePresetSetting = gps;
            }
        }

        protected override void OnWorkflowFinished(Workflow workflow, WorkflowOutput output)
        {
            // Poll results are handled here and not passed to the base handler; every other
            // workflow goes to the base.
            if (workflow is PollSettingsWorkflow)
            {
                PollSettingsWorkflowOutput psWO = output as PollSettingsWorkflowOutput;
                // Only results polled for this product are applied, since the output carries the
                // product it polled.
                if (psWO.Product == this)
                {
                    this.OnSettingsPolled(psWO.Settings);
                }
            }
            else
            {
                base.OnWorkflowFinished(workflow, output);
            }
        }
    }
}
