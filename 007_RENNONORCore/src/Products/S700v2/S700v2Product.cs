/*
 * Models a headset as a cache of typed settings. OnSettingUpdated stores each incoming setting in
 * its own field and, when broadcast is requested, calls the attached SettingsListener. Property
 * setters compare the new value with the cached one, and only on a change they build a fresh
 * setting object and push it through ApplySetting. Load, poll, apply and unload are each handed to
 * a workflow through WorkflowManager. Game presets add a transaction (start, preview, commit or
 * abort) keyed on a stashed preset, and the custom preset is kept in a persistent store resolved
 * from the locator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.S700v2.Listeners;
using RENNONOR.Core.Products.S700v2.Settings;
using RENNONOR.Core.Products.S700v2.Workflows;
using RENNONOR.Core.Products.S700v2.Workflows.s700v2;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Storage;
using RENNONOR.Core.Utilities;
using MicMonitorLevelSetting = RENNONOR.Core.Products.S700v2.Settings.MicMonitorLevelSetting;
using TonesLevelSetting = RENNONOR.Core.Products.S700v2.Settings.TonesLevelSetting;
using VoicePromptsLevelSetting = RENNONOR.Core.Products.S700v2.Settings.VoicePromptsLevelSetting;

namespace RENNONOR.Core.Products.S700v2
{
    /// <summary>
    /// Shared base for the headset variants. Subclasses supply GameLevel and endpoints and chain
    /// their own OnSettingUpdated and MockSettings onto the versions here.
    /// </summary>
    public class S700v2Product : Product
    {
        #region Private Members
        /// <summary>
        /// Cached battery state. BatteryInfo dereferences it without a null check, so it must be
        /// read only after a BatteryInfoSetting has arrived; the same holds for the console link
        /// and the other cached settings behind the getters below.
        /// </summary>
        private BatteryInfoSetting _batteryInfoSetting;
        /// <summary>
        /// Assigned in the constructor from the locator. CustomGamePreset reads the stored custom
        /// preset from it, and only the commit step writes to it.
        /// </summary>
        public IS700V2State _persistentStateManager;

        private ConsoleConnectionSetting _consoleLinkSetting;
        private SHHEnabledSetting _shhEnabledSetting;
        private SHHLevelSetting _shhLevelSetting;
        private MicMonitorEnabledSetting _micMonitorEnabledSetting;
        private MicMonitorLevelSetting _micMonitorLevelSetting;
        private ChatBoostEnabledSetting _chatBoostEnabledSetting;
        private S700v2RemappableEncoderFunctionSetting _remappableEncoderFunctionSetting;
        private S700v2RemappableButtonFunctionSetting _remappableButtonFunctionSetting;
        private MicNoiseGateEnabledSetting _micNoiseGateEnabledSetting;
        private VoicePromptsLevelSetting _voicePromptsLevelSetting;
        private TonesLevelSetting _tonesLevelSetting;

        private GamePresetSetting _gamePresetSetting;
        /// <summary>
        /// Preset that was active when a custom-EQ transaction started. Non-null means a
        /// transaction is open, and both commit and abort set it back to null.
        /// </summary>
        private GamePreset _stashedActiveGamePreset;
        /// <summary>
        /// Cached custom preset. CustomGamePreset fills it lazily from the store or from a default.
        /// </summary>
        private GamePreset _customPresetSetting;
        /// <summary>
        /// Filled on the first read of AllGamePresets. Commit swaps its custom entry.
        /// </summary>
        private List<GamePreset> _allGamePresets = new List<GamePreset>();

        #endregion

        #region Public Members

        public BatteryInfo BatteryInfo => _batteryInfoSetting.Info;
        public bool IsConsoleConnected => _consoleLinkSetting.IsConnected;

        /// <summary>
        /// Subclasses must override this, because reading it on this base type throws.
        /// </summary>
        public virtual float GameLevel => throw new Exception("Template method.  Override in subclass.");

        /// <summary>
        /// All these setters follow one pattern. An equal value does nothing, so no workflow runs.
        /// A different value replaces the cached setting before ApplySetting, so the getter shows
        /// the new value at once; if OnSettingUpdated later receives the same type, that replaces
        /// it again.
        /// </summary>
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

        public float SHHLevel
        {
            // The comparison in the setter is exact float equality, so any difference, however
            // small, sends an apply.
            get => _shhLevelSetting.Level;
            set
            {
                if (value != _shhLevelSetting.Level)
                {
                    _shhLevelSetting = new SHHLevelSetting(value);
                    ApplySetting(_shhLevelSetting);
                }
            }
        }

        public bool MicMonitorSetting
        {
            get => _micMonitorEnabledSetting.Enabled;
            set
            {
                if (value != _micMonitorEnabledSetting.Enabled)
                {
                    _micMonitorEnabledSetting = new MicMonitorEnabledSetting(value);
                    ApplySetting(_micMonitorEnabledSetting);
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

        /// <summary>
        /// Virtual, like its list of allowed values below, so a variant can change both the current
        /// function and its choices.
        /// </summary>
        public virtual S700V2_REMAPPABLE_ENCODER_FUNCTION RemappableEncoderFunction
        {
            get => _remappableEncoderFunctionSetting.Function;
            set
            {
                if (value != _remappableEncoderFunctionSetting.Function)
                {
                    _remappableEncoderFunctionSetting = new S700v2RemappableEncoderFunctionSetting(value);
                    ApplySetting(_remappableEncoderFunctionSetting);
                }
            }
        }

        /// <summary>
        /// A new list is built on every read, so changes a caller makes to the result do not affect
        /// later reads.
        /// </summary>
        public virtual List<S700V2_REMAPPABLE_ENCODER_FUNCTION> AllRemappableEncoderFunctions =>
            new List<S700V2_REMAPPABLE_ENCODER_FUNCTION>()
            {
                S700V2_REMAPPABLE_ENCODER_FUNCTION.MASTER_VOLUME,
                S700V2_REMAPPABLE_ENCODER_FUNCTION.MIC_VOLUME,
                S700V2_REMAPPABLE_ENCODER_FUNCTION.CHAT_BOOST_LEVEL
            };

        public virtual S700V2_REMAPPABLE_BUTTON_FUNCTION RemappableButtonFunction
        {
            get => _remappableButtonFunctionSetting.Function;
            set
            {
                if (value != _remappableButtonFunctionSetting.Function)
                {
                    _remappableButtonFunctionSetting = new S700v2RemappableButtonFunctionSetting(value);
                    ApplySetting(_remappableButtonFunctionSetting);
                }
            }
        }

        public virtual List<S700V2_REMAPPABLE_BUTTON_FUNCTION> AllRemappableButtonFunctions =>
            new List<S700V2_REMAPPABLE_BUTTON_FUNCTION>()
            {
                S700V2_REMAPPABLE_BUTTON_FUNCTION.NONE,
                S700V2_REMAPPABLE_BUTTON_FUNCTION.SSH_ENABLED_TOGGLE,
                S700V2_REMAPPABLE_BUTTON_FUNCTION.MIC_MONITOR_ENABLED_TOGGLE
            };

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

        public GamePreset ActiveGamePreset
        {
            get 
            {
                // CUSTOM mode with a GameCustomEQ returns CustomGamePreset. Any other mode, or
                // CUSTOM without an EQ, returns a new GamePreset of that mode, and with no cached
                // setting the NONE default is returned.
                if (_gamePresetSetting != null) {
                    var mode = _gamePresetSetting.Mode;
                    if (mode == GAME_PRESET_MODE.CUSTOM) {
                        if (_gamePresetSetting.GameCustomEQ != null) {
                            return CustomGamePreset;
                        }
                    }
                    return new GamePreset(mode);
                }
                Logger.W("Could not determine active Game Preset, using default");
                return DefaultGamePreset;
            }
            set
            {
                // Nothing is sent for a null value, for a missing cached setting, or when the new
                // mode equals the cached mode. For example, with FPS cached, assigning another FPS
                // preset does nothing.
                if (value != null && _gamePresetSetting != null && value.Mode != _gamePresetSetting.Mode)
                {
                    if (value.Mode == GAME_PRESET_MODE.CUSTOM)
                    {
                        // When the device reports no custom EQ yet, the value is also stored as
                        // CustomGamePreset. That sends a STORE_CUSTOM apply before the ACTIVATE
                        // below.
                        if (_gamePresetSetting.GameCustomEQ == null)
                        {
                            CustomGamePreset = value;
                        }
                        // The ACTIVATE setting is cached before it is applied, so ActiveGamePreset
                        // reflects it right away.
                        _gamePresetSetting = new GamePresetSetting(value.CustomEQ);
                        _gamePresetSetting.Subtype = GamePresetSetting.SUBTYPE.ACTIVATE;
                        ApplySetting(_gamePresetSetting);
                    }
                    else
                    {
                        _gamePresetSetting = new GamePresetSetting(value.Mode);
                        _gamePresetSetting.Subtype = GamePresetSetting.SUBTYPE.ACTIVATE;
                        ApplySetting(_gamePresetSetting);
                    }
                }
            }
        }

        public virtual GamePreset CustomGamePreset
        {
            get 
            {
                // Lookup order is the cached field, then the persistent store, then a default with
                // all three EQ values at 0.5 named "Custom". Whatever is found is cached, so later
                // reads return the same instance.
                if (_customPresetSetting != null) { return _customPresetSetting; }
                if (_customPresetSetting != null) { return _customPresetSetting; }
                var gp = _persistentStateManager.GetS700V2CustomPreset();
                if (gp != null) {
                    _customPresetSetting = gp;
                    return _customPresetSetting;
                }
                Logger.W("No custom Game Preset.");
                _customPresetSetting = new GamePreset(new CustomEQ(0.5f, .5f, .5f, "Custom"));
                return _customPresetSetting;
            }
            set
            {
                // Null is ignored. Otherwise the name is forced to "Custom" on the caller's own
                // object and a STORE_CUSTOM setting is applied. This setter does not write to the
                // persistent store.
                if (value != null)
                {
                    _customPresetSetting = value;
                    _customPresetSetting.CustomEQ.Name = "Custom";
                    var gps = new GamePresetSetting(_customPresetSetting.CustomEQ);
                    gps.Subtype = GamePresetSetting.SUBTYPE.STORE_CUSTOM;
                    ApplySetting(gps);
                }
            }
        }

        GamePreset DefaultGamePreset
        {
            get 
            {
                return new GamePreset(GAME_PRESET_MODE.NONE);
            }
        }

        public virtual List<GamePreset> AllGamePresets
        {
            get
            {
                // Built once, in the order NONE, FPS, RTS, MOBA, custom. The same list instance is
                // returned on every read, so callers' changes to it persist, and the custom entry
                // is whichever CustomGamePreset instance existed at that moment.
                if (!_allGamePresets.Any())
                {
                    _allGamePresets.Add(new GamePreset(GAME_PRESET_MODE.NONE));
                    _allGamePresets.Add(new GamePreset(GAME_PRESET_MODE.FPS));
                    _allGamePresets.Add(new GamePreset(GAME_PRESET_MODE.RTS));
                    _allGamePresets.Add(new GamePreset(GAME_PRESET_MODE.MOBA));
                    _allGamePresets.Add(CustomGamePreset);
                }
                return _allGamePresets;
            }
        }

        public IS700v2SettingsListener SettingsListener { get; set; }

        #endregion

        #region Constructors / Destructor

        public S700v2Product() : base()
        {
            Logger.T();

            // Resolved at construction, so IPersistentState must be registered with the locator
            // before any product is created.
            _persistentStateManager = RENNONORLocator.Instance.Resolve<IPersistentState>();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Calls must come in the order Start, any number of Previews, then Commit or Abort.
        /// Starting again while a transaction is open logs a warning and overwrites the earlier
        /// stash.
        /// </summary>
        public void StartCustomEQGamePresetCreationTransaction()
        {
            Logger.D("Starting custom game preset creation transaction...");
            if (_stashedActiveGamePreset != null) {
                Logger.W("*** Replacing already stashed game preset. ***");
            }
            _stashedActiveGamePreset = ActiveGamePreset;
        }

        public void PreviewCustomEQGamePreset(GamePreset preset)
        {
            Logger.D("Previewing custom game preset...");
            // Without an open transaction this logs a warning and sends nothing.
            if (_stashedActiveGamePreset == null) {
                Logger.W("*** Previewing a custom game preset while not in a preview transaction... ***");
                return;
            }
            // The caller's preset is changed in place: mode CUSTOM, name cleared, NameKey 0. Only
            // a PREVIEW_CUSTOM apply is sent, and nothing is cached or persisted.
            preset.Mode = GAME_PRESET_MODE.CUSTOM;
            preset.CustomEQ.Name = null;
            preset.CustomEQ.NameKey = 0;
            var gps = new GamePresetSetting(preset.CustomEQ);
            gps.Subtype = GamePresetSetting.SUBTYPE.PREVIEW_CUSTOM;
            ApplySetting(gps);
        }

        public void CommitCustomEQGamePresetCreationTransaction(GamePreset preset)
        {
            Logger.D("Committing custom game preset creation transaction...");
            // Without an open transaction the preset is ignored, but the stash is still cleared at
            // the end.
            if (_stashedActiveGamePreset == null) {
                Logger.E("*** Committing a custom game preset while not in a preview transaction... ***");
            }
            else {
                // Requires _gamePresetSetting to be non-null, because its GameCustomEQ is assigned
                // below.
                if (preset.CustomEQ != null) {
                    // hard coding name back to "Custom"
                    preset.CustomEQ.Name = "Custom";
                    // Store preset in persistent state
                    _persistentStateManager.StoreS700V2CustomPreset(preset);
                    // Update allGamePresets
                    var didRemove = AllGamePresets.Remove(CustomGamePreset);
                    // Assigning through the property also sends STORE_CUSTOM to the device. If the
                    // earlier remove found the old custom entry, the new preset is added last;
                    // otherwise the first CUSTOM-mode entry is replaced, and if none exists the
                    // list is left unchanged.
                    CustomGamePreset = preset;
                    if (didRemove) {
                        AllGamePresets.Add(CustomGamePreset);
                    }
                    else {
                        var existing = AllGamePresets.FirstOrDefault(p => p.Mode == GAME_PRESET_MODE.CUSTOM);
                        if (existing != null) {
                            AllGamePresets.Remove(existing);
                            AllGamePresets.Add(CustomGamePreset);
                        }
                    }
                    // Ensure GamePresetSetting has proper gameCustomEQ, and apply 
                    _gamePresetSetting.GameCustomEQ = preset.CustomEQ;
                    // The GameCustomEQ was set just before, so ActiveGamePreset now reads back
                    // CustomGamePreset. ACTIVATE is sent only if the cached mode was not already
                    // CUSTOM.
                    ActiveGamePreset = preset;
                } else {
                    Logger.E("Preset custom EQ is null!");
                    // A null EQ restores the stashed preset, again subject to the setter's
                    // mode-change guard.
                    ActiveGamePreset = _stashedActiveGamePreset;
                }
            }
            // Cleared on every path, so the transaction is closed even after an error.
            _stashedActiveGamePreset = null;
        }

        public void AbortCustomEQGamePresetCreationTransaction()
        {
            Logger.D($"Aborting custom game preset creation transaction with stashed preset: {_stashedActiveGamePreset}");
            if (_stashedActiveGamePreset == null) {
                Logger.E("*** Aborting a custom game preset while not in a preview transaction. ***");
            }
            else {
                // Resetting the cached setting to NONE with no EQ makes the setter's guard pass
                // for any stashed mode other than NONE. For example, a stashed FPS sends ACTIVATE
                // FPS. A stashed NONE sends nothing. A stashed CUSTOM first stores it as the
                // custom preset, because GameCustomEQ is now null, and then activates its EQ.
                _gamePresetSetting.GameCustomEQ = null;
                _gamePresetSetting.Mode = GAME_PRESET_MODE.NONE;
                ActiveGamePreset = _stashedActiveGamePreset;
            }
            _stashedActiveGamePreset = null;
        }

        #endregion

        #region Protected Methods

        protected override void Load(LoadProductWorkflowInput input)
        {
            WorkflowManager.Run(new Load700v2Workflow(input));
        }

        protected override void Unload(UnloadProductWorkflowInput input)
        {
            // Polling is stopped and queued workflows are dropped before the base unload runs.
            StopPollSettingsTimer();

            WorkflowManager.ClearQueue();

            base.Unload(input);
        }

        protected override void PollSettings(PollSettingsWorkflowInput input)
        {
            WorkflowManager.Run(new Poll700v2DIAGSettingsWorkflow(input));
        }

        protected override void ApplySetting(ApplySettingWorkflowInput input)
        {
            // Device writes for this product family go through Apply700v2SettingWorkflow.
            WorkflowManager.Run(new Apply700v2SettingWorkflow(input));
        }

        protected override void OnLoaded(
            HashSet<ProductSetting> settings, 
            Version runningFWVersion, 
            Version latestFWVersion, 
            FW_RELEASE_PRIORITY fwReleasePriority,
            ReleaseNotes fwReleaseNotes,
            bool forUpdateRetry)
        {
            // Adds nothing to the base behaviour; the individual settings reach the caches through
            // OnSettingUpdated.
            base.OnLoaded(settings, runningFWVersion, latestFWVersion, fwReleasePriority, fwReleaseNotes, forUpdateRetry);
        }

        protected override void OnSettingUpdated(ProductSetting setting, bool broadcast = false)
        {
            // The base handling runs first. The switch below then caches by runtime type, and
            // types not listed are ignored here.
            base.OnSettingUpdated(setting, broadcast);

            Logger.D($"setting: {setting}");

            switch(setting) 
            {
                case BatteryInfoSetting bis:
                    _batteryInfoSetting = bis;
                    // Each cache is updated even without broadcast. The listener is called only
                    // when broadcast is true and a listener is attached.
                    if (broadcast && SettingsListener != null) {
                        SettingsListener.OnBatteryInfoChanged(bis.Info);
                    }
                    break;

                case ConsoleConnectionSetting ccs:
                    _consoleLinkSetting = ccs;
                    if (broadcast && SettingsListener != null) {
                        SettingsListener.OnConsoleConnectionChanged(ccs.IsConnected);
                    }
                    break;

                case SHHEnabledSetting shes:
                    _shhEnabledSetting = shes;
                    if (broadcast && SettingsListener != null) {
                        SettingsListener.OnSHHEnabledChanged(shes.Enabled);
                    }
                    break;

                case SHHLevelSetting sls:
                    _shhLevelSetting = sls;
                    if (broadcast && SettingsListener != null) {
                        SettingsListener.OnSHHLevelChanged(sls.Level);
                    }
                    break;

                case MicMonitorEnabledSetting mmes:
                    _micMonitorEnabledSetting = mmes;
                    if (broadcast && SettingsListener != null) {
                        SettingsListener.OnMicMonitorEnabledChanged(mmes.Enabled);
                    }
                    break;

                case MicMonitorLevelSetting mmls:
                    _micMonitorLevelSetting = mmls;
                    if (broadcast && SettingsListener != null) {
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

                case S700v2RemappableEncoderFunctionSetting rfs:
                    _remappableEncoderFunctionSetting = rfs;
                    if (broadcast && SettingsListener != null) {
                        SettingsListener.OnRemappableEncoderFunctionChanged(rfs.Function);
                    }
                    break;

                case S700v2RemappableButtonFunctionSetting rbfs:
                    _remappableButtonFunctionSetting = rbfs;
                    if (broadcast && SettingsListener != null)
                    {
                        SettingsListener.OnRemappableButtonFunctionChanged(rbfs.Function);
                    }
                    break;

                case MicNoiseGateEnabledSetting mnges:
                    _micNoiseGateEnabledSetting = mnges;
                    if (broadcast && SettingsListener != null) {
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
                    // The whole setting is cached, including its subtype and GameCustomEQ, but the
                    // listener receives only the mode.
                    _gamePresetSetting = gps;
                    if (broadcast && SettingsListener != null) {
                        SettingsListener.OnGamePresetChanged(_gamePresetSetting.Mode);
                    }
                    break;
            }
        }
        
        protected override void OnWorkflowFinished(Workflow workflow, WorkflowOutput output)
        {
            base.OnWorkflowFinished(workflow, output);
        }

        protected override HashSet<Type> PollSettingTypes
        {
            get
            {
                // This class names no setting types for polling.
                return new HashSet<Type>();
            }
        }

        protected override HashSet<ProductSetting> MockSettings 
        {
            get
            {
                // A new set with random values is built on every read, and subclasses add to it.
                // The Random(0, 1.0f) > 0.5 tests give random booleans. The set holds no
                // GamePresetSetting or encoder function, so in mock use those caches stay null
                // unless a subclass adds them.
                return new HashSet<ProductSetting>()
                {
                    new BatteryInfoSetting((byte)Core.Utilities.Utilities.Random(0, 100), Core.Utilities.Utilities.Random(0, 1.0f) > 0.5),
                    new ConsoleConnectionSetting(Core.Utilities.Utilities.Random(0, 1.0f) > 0.5),
                    new SHHEnabledSetting(Core.Utilities.Utilities.Random(0, 1.0f) > 0.5f),
                    new SHHLevelSetting(Core.Utilities.Utilities.Random(0, 1.0f)),
                    new MicMonitorEnabledSetting(Core.Utilities.Utilities.Random(0, 1.0f) > 0.5f),
                    new MicMonitorLevelSetting(Core.Utilities.Utilities.Random(0f, 1.0f)),
                    new ChatBoostEnabledSetting(Core.Utilities.Utilities.Random(0f, 1.0f) > 0.5f),
                    new S700v2RemappableButtonFunctionSetting(S700V2_REMAPPABLE_BUTTON_FUNCTION.SSH_ENABLED_TOGGLE),
                    new MicNoiseGateEnabledSetting(Core.Utilities.Utilities.Random(0f, 1.0f) > 0.5f),
                    new VoicePromptsLevelSetting(Core.Utilities.Utilities.Random(0f, 1.0f)),
                    new TonesLevelSetting(Core.Utilities.Utilities.Random(0f, 1.0f))
                };
            }
        }

        #endregion
    }
}
