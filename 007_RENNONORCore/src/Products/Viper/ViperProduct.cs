/*
 * Keeps a product's adjustable settings in step with the device. Each typed property caches the
 * last ProductSetting reported for it. Assigning a different value builds a new setting and hands
 * it to the base ApplySetting, and _ApplySetting then runs a workflow for it. Reported settings
 * come back through OnSettingUpdated, which refreshes the matching cache and notifies
 * SettingsListener when a broadcast is asked for. Game presets, stream presets and LED colors are
 * resolved against lists held by the persistent-state service, where each saved custom item is
 * found by a one-byte NameKey. For each of these three, a Start, Preview, then Commit or Abort
 * sequence stashes the active value, sends unnamed previews, and finally saves a named item or
 * restores the stash.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Viper.Listeners;
using RENNONOR.Core.Products.Viper.Settings;
using RENNONOR.Core.Products.Viper.Workflows;
using RENNONOR.Core.Products.Viper.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Storage;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Viper
{
    /// <summary>
    /// DefaultLEDColor throws in this class, so a usable instance comes from a subclass that
    /// overrides it. The LEDColor getter, AllLEDColors and DeleteLEDColor all reach that property.
    /// </summary>
    public class ViperProduct : Product
    {
        /// <summary>
        /// Holds the game EQs, stream EQs and LED colors. Code here fetches a list, edits it in
        /// place, and writes it back with the matching Store call when something changed.
        /// </summary>
        private IViperState _persistentStateManager;

        /// <summary>
        /// Stays null until OnSettingUpdated stores a reported setting, so MicMonitorLevel needs a
        /// report to have arrived before it is read; the same holds for every plain-value property
        /// below.
        /// </summary>
        private MicMonitorLevelSetting _micMonitorLevelSetting = null;
        public float MicMonitorLevel
        {
            get { return _micMonitorLevelSetting.Level; }
            set
            {
                // Assigning the value already cached sends nothing. A different value replaces the
                // cache at once, before any reply, and goes to ApplySetting. For example, with 0.4
                // cached, assigning 0.4 does nothing, while assigning 0.6 caches and applies a new
                // setting holding 0.6.
                if (value != _micMonitorLevelSetting.Level)
                {
                    _micMonitorLevelSetting = new MicMonitorLevelSetting(value);
                    ApplySetting(_micMonitorLevelSetting);
                }
            }
        }

        private TonesLevelSetting _tonesLevelSetting = null;
        public float TonesLevel
        {
            get { return _tonesLevelSetting.Level; }
            set
            {
                // Same rule as the mic monitor level: only a change from the cached float produces
                // and applies a new setting.
                if (value != _tonesLevelSetting.Level)
                {
                    _tonesLevelSetting = new TonesLevelSetting(value);
                    ApplySetting(_tonesLevelSetting);
                }
            }
        }

        private SHHEnabledSetting _shhEnabledSetting = null;
        public bool SHHEnabled
        {
            get { return _shhEnabledSetting.Enabled; }
            set
            {
                // For flags, only a flip from the cached value creates and applies a new setting.
                if (value != _shhEnabledSetting.Enabled)
                {
                    _shhEnabledSetting = new SHHEnabledSetting(value);
                    ApplySetting(_shhEnabledSetting);
                }
            }
        }

        private GameChatMixSetting _gameChatMixSetting = null;
        public float GameChatMix
        {
            get { return _gameChatMixSetting.Mix; }
            set
            {
                // A new mix value replaces the cache before the device has confirmed it; a later
                // report through OnSettingUpdated overwrites it again.
                if (value != _gameChatMixSetting.Mix)
                {
                    _gameChatMixSetting = new GameChatMixSetting(value);
                    ApplySetting(_gameChatMixSetting);
                }
            }
        }

        private VoicePromptsLevelSetting _voicePromptsLevelSetting = null;
        public float VoicePromptsLevel
        {
            get { return _voicePromptsLevelSetting.Level; }
            set
            {
                if (value != _voicePromptsLevelSetting.Level)
                {
                    _voicePromptsLevelSetting = new VoicePromptsLevelSetting(value);
                    ApplySetting(_voicePromptsLevelSetting);
                }
            }
        }

        private ChatBoostEnabledSetting _chatBoostEnabledSetting = null;
        public bool ChatBoostEnabled
        {
            get { return _chatBoostEnabledSetting.Enabled; }
            set
            {
                // Only a flip of the cached flag is sent.
                if (value != _chatBoostEnabledSetting.Enabled)
                {
                    _chatBoostEnabledSetting = new ChatBoostEnabledSetting(value);
                    ApplySetting(_chatBoostEnabledSetting);
                }
            }
        }

        private MicNoiseGateEnabledSetting _micNoiseGateEnabledSetting = null;
        public bool MicNoiseGateEnabled
        {
            get { return _micNoiseGateEnabledSetting.Enabled; }
            set
            {
                if (value != _micNoiseGateEnabledSetting.Enabled)
                {
                    _micNoiseGateEnabledSetting = new MicNoiseGateEnabledSetting(value);
                    ApplySetting(_micNoiseGateEnabledSetting);
                }
            }
        }

        private StreamOutGameLevelSetting _streamOutGameLevelSetting = null;
        public float StreamOutGameLevel
        {
            get { return _streamOutGameLevelSetting.Level; }
            set
            {
                // Stream output levels follow the same compare, replace, then apply steps as the
                // other levels.
                if (value != _streamOutGameLevelSetting.Level)
                {
                    _streamOutGameLevelSetting = new StreamOutGameLevelSetting(value);
                    ApplySetting(_streamOutGameLevelSetting);
                }
            }
        }

        private StreamOutMicLevelSetting _streamOutMicLevelSetting = null;
        public float StreamOutMicLevel
        {
            get { return _streamOutMicLevelSetting.Level; }
            set
            {
                if (value != _streamOutMicLevelSetting.Level)
                {
                    _streamOutMicLevelSetting = new StreamOutMicLevelSetting(value);
                    ApplySetting(_streamOutMicLevelSetting);
                }
            }
        }

        private MCUModeSetting _mcuModeSetting = null;
        /// <summary>
        /// Unlike the other settings, an MCU mode change is routed by _ApplySetting to its own
        /// workflow. If that workflow fails, OnWorkflowFailed republishes the mode it reports.
        /// </summary>
        public MCU_MODE MCUMode
        {
            get { return _mcuModeSetting.Mode; }
            set
            {
                if (value != _mcuModeSetting.Mode)
                {
                    _mcuModeSetting = new MCUModeSetting(value);
                    ApplySetting(_mcuModeSetting);
                }
            }
        }

        private LEDModeSetting _ledModeSetting = null;
        /// <summary>
        /// Reports for this setting are cached by OnSettingUpdated but never passed to
        /// SettingsListener.
        /// </summary>
        public LED_MODE LEDMode
        {
            get { return _ledModeSetting.Mode; }
            set
            {
                if (value != _ledModeSetting.Mode)
                {
                    _ledModeSetting = new LEDModeSetting(value);
                    ApplySetting(_ledModeSetting);
                }
            }
        }

        private LEDBrightnessSetting _ledBrightnessSetting = null;
        public float LEDBrightness
        {
            get { return _ledBrightnessSetting.Brightness; }
            set
            {
                if (value != _ledBrightnessSetting.Brightness)
                {
                    _ledBrightnessSetting = new LEDBrightnessSetting(value);
                    ApplySetting(_ledBrightnessSetting);
                }
            }
        }

        private GamePresetSetting _gamePresetSetting = null;
        public AudioPreset GamePreset
        {
            // Builds a fresh AudioPreset on each read rather than returning the cached one. A
            // built-in mode comes back as that mode. A custom EQ is looked up by NameKey among the
            // saved game EQs, so the stored data is what comes back. Every dead end logs and falls
            // through to the default. For example, a cached CUSTOM_EQ whose key was since deleted
            // from storage reads as PURE.
            get
            {
                if (_gamePresetSetting != null)
                {
                    AUDIO_PRESET_MODE mode = _gamePresetSetting.Mode;
                    if (mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
                    {
                        byte nameKey = _gamePresetSetting.AudioPreset.CustomEQ.NameKey;
                        // A key of 0 is what previews carry, since PreviewCustomEQGamePreset
                        // clears it, so no lookup is tried for it.
                        if (nameKey > 0)
                        {
                            CustomEQ cEQ = SavedGameCustomEQ(nameKey);
                            if (cEQ != null)
                            {
                                return new AudioPreset(cEQ);
                            }
                            else
                            {
                                Logger.E($"Could not find saved Game preset for custom EQ NameKey: '0x{_gamePresetSetting.AudioPreset.CustomEQ.NameKey:X2}'");
                            }
                        }
                        else
                        {
                            Logger.D($"Ignoring saved Game preset for custom EQ NameKey 0.");
                        }
                    }
                    else
                    {
                        return new AudioPreset(mode);
                    }
                }

                Logger.W($"Could not determine active Game Preset, using default");
                return DefaultGamePreset;
            }
            // Null is ignored, and a value equal to the cached preset under AudioPreset.Equals
            // sends nothing. A custom EQ is matched to a saved game EQ by NameKey. If none
            // matches, it is saved with a fresh key.
            set
            {
                if (value != null)
                {
                    if ((_gamePresetSetting == null) ||
                        (_gamePresetSetting.AudioPreset == null) ||
                        (!value.Equals(_gamePresetSetting.AudioPreset)))
                    {
                        if (value.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
                        {
                            var savedPresets = _persistentStateManager.GetViperGameCustomEQs();
                            CustomEQ existingEQ = savedPresets.Find(eq => (eq.NameKey == value.CustomEQ.NameKey));
                            if (existingEQ == null)
                            {
                                // SaveNewGameCustomEQ returns null for an EQ without a name. In
                                // that case nothing is cached or applied.
                                existingEQ = SaveNewGameCustomEQ(value.CustomEQ);
                                if (existingEQ == null) { return; }
                            }
                            // The cache is built from the saved EQ object, including its assigned
                            // NameKey, so the getter can find it again in storage.
                            _gamePresetSetting = new GamePresetSetting(new AudioPreset(existingEQ));
                        }
                        else
                        {
                            _gamePresetSetting = new GamePresetSetting(new AudioPreset(value.Mode));
                        }

                        // Reached only when something changed. The cache was already replaced
                        // before the device answers.
                        ApplySetting(_gamePresetSetting);
                    }
                }
            }
        }

        /// <summary>
        /// The fallback for every failed getter lookup, and what DeleteGameCustomEQ applies after
        /// the active custom EQ is removed.
        /// </summary>
        private AudioPreset DefaultGamePreset
        {
            get
            {
                return new AudioPreset(AUDIO_PRESET_MODE.PURE);
            }
        }

        /// <summary>
        /// The four built-in modes always come first. Each saved game EQ with a non-empty name
        /// follows in stored order, and nothing here removes duplicates.
        /// </summary>
        public List<AudioPreset> AllGamePresets
        {
            get
            {
                List<AudioPreset> presets = new List<AudioPreset>();
                presets.Add(new AudioPreset(AUDIO_PRESET_MODE.PURE));
                presets.Add(new AudioPreset(AUDIO_PRESET_MODE.MUSIC));
                presets.Add(new AudioPreset(AUDIO_PRESET_MODE.MOVIE));
                presets.Add(new AudioPreset(AUDIO_PRESET_MODE.GAME));
                List<CustomEQ> savedCustomEQs = AllSavedGameCustomEQs();
                foreach (var eq in savedCustomEQs)
                {
                    presets.Add(new AudioPreset(eq));
                }
                return presets;
            }
        }

        /// <summary>
        /// The preset that was active when a game creation transaction started. Non-null means a
        /// transaction is open, and Preview, Commit and Abort check this before acting.
        /// </summary>
        private AudioPreset _stashedGamePreset = null;

        private StreamPresetSetting _streamPresetSetting = null;
        /// <summary>
        /// Mirrors GamePreset but uses the stream EQ list and the stream preset cache. The two
        /// sides keep separate lists, so one NameKey may name different EQs on each side.
        /// </summary>
        public AudioPreset StreamPreset
        {
            get
            {
                // Same resolution as GamePreset: a built-in mode is returned directly, a custom EQ
                // is re-read from the saved stream EQs by key, and any failure yields PURE.
                if (_streamPresetSetting != null)
                {
                    AUDIO_PRESET_MODE mode = _streamPresetSetting.Mode;
                    if (mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
                    {
                        byte nameKey = _streamPresetSetting.AudioPreset.CustomEQ.NameKey;
                        if (nameKey > 0)
                        {
                            CustomEQ cEQ = SavedStreamCustomEQ(nameKey);
                            if (cEQ != null)
                            {
                                return new AudioPreset(cEQ);
                            }
                            else
                            {
                                Logger.E($"Could not find saved Stream preset for custom EQ NameKey: '0x{_streamPresetSetting.AudioPreset.CustomEQ.NameKey:X2}'");
                            }
                        }
                        else
                        {
                            Logger.D($"Ignoring saved Stream preset for custom EQ NameKey 0.");
                        }
                    }
                    else
                    {
                        return new AudioPreset(mode);
                    }
                }

                Logger.W($"Could not determine active Stream Preset, using default");
                return DefaultStreamPreset;
            }
            set
            {
                if (value != null)
                {
                    if ((_streamPresetSetting == null) ||
                        (_streamPresetSetting.AudioPreset == null) ||
                        (!value.Equals(_streamPresetSetting.AudioPreset)))
                    {
                        // A custom EQ must resolve to a saved stream EQ, either found by key or
                        // newly saved, before anything is cached or applied.
                        if (value.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
                        {
                            var savedPresets = _persistentStateManager.GetViperStreamCustomEQs();
                            CustomEQ existingEQ = savedPresets.Find(eq => (eq.NameKey == value.CustomEQ.NameKey));
                            if (existingEQ == null)
                            {
                                existingEQ = SaveNewStreamCustomEQ(value.CustomEQ);
                                // SaveNewStreamCustomEQ returns null for an EQ without a name, so
                                // the setter leaves the cache and the device untouched.
                                if (existingEQ == null) { return; }
                            }
                            _streamPresetSetting = new StreamPresetSetting(new AudioPreset(existingEQ));
                        }
                        else
                        {
                            _streamPresetSetting = new StreamPresetSetting(new AudioPreset(value.Mode));
                        }

                        ApplySetting(_streamPresetSetting);
                    }
                }
            }
        }

        private AudioPreset DefaultStreamPreset
        {
            get
            {
                return new AudioPreset(AUDIO_PRESET_MODE.PURE);
            }
        }

        public List<AudioPreset> AllStreamPresets
        {
            get
            {
                List<AudioPreset> presets = new List<AudioPreset>();
                presets.Add(new AudioPreset(AUDIO_PRESET_MODE.PURE));
                presets.Add(new AudioPreset(AUDIO_PRESET_MODE.MUSIC));
                presets.Add(new AudioPreset(AUDIO_PRESET_MODE.MOVIE));
                presets.Add(new AudioPreset(AUDIO_PRESET_MODE.GAME));
                List<CustomEQ> savedCustomEQs = AllSavedStreamCustomEQs();
                foreach (var eq in savedCustomEQs)
                {
                    presets.Add(new AudioPreset(eq));
                }
                // Distinct keeps the first of any presets equal under AudioPreset's Equals and
                // GetHashCode, so a saved EQ equal to an earlier entry appears only once.
                return presets.Distinct().ToList();
            }
        }

        /// <summary>
        /// Non-null while a stream preset transaction is open; set by Start and cleared by Commit
        /// or Abort.
        /// </summary>
        private AudioPreset _stashedStreamPreset = null;

        private LEDColorSetting _ledColorSetting = null;
        public LEDColor LEDColor
        {
            // Only a color with a non-zero NameKey is looked up among the saved colors. A missing
            // cache, key 0 (as previews send) or a key no longer stored all return DefaultLEDColor
            // instead.
            get
            {
                if (_ledColorSetting != null)
                {
                    byte nameKey = _ledColorSetting.Color.NameKey;
                    if (nameKey > 0)
                    {
                        // Read afresh on each call, so a color deleted after it was cached is
                        // noticed here.
                        List<LEDColor> existingColors = _persistentStateManager.GetViperLedColors();
                        LEDColor existingColor = GetLEDColor(existingColors, nameKey);
                        if (existingColor != null)
                        {
                            return existingColor;
                        }
                        else
                        {
                            Logger.W($"Could not find saved LED color for NameKey: '0x{_ledColorSetting.Color.NameKey:X2}'");
                        }
                    }
                    else
                    {
                        Logger.D($"Ignoring saved LED color for NameKey 0.");
                    }
                }

                return DefaultLEDColor;
            }
            set
            {
                // Null is ignored, and a color equal to the cached one sends nothing.
                // AttachNameKeyToLEDColor returns DEFAULT-type and already-keyed colors unchanged.
                // It gives a named new color a key and stores it. A null result, meaning an
                // unnamed non-default color, leaves the cache and the device untouched.
                if (value != null)
                {
                    if ((_ledColorSetting == null) ||
                        (_ledColorSetting.Color == null) ||
                        (!value.Equals(_ledColorSetting.Color)))
                    {
                        var currentColors = _persistentStateManager.GetViperLedColors();
                        LEDColor existingColor = AttachNameKeyToLEDColor(currentColors, value);
                        if (existingColor != null)
                        {
                            _ledColorSetting = new LEDColorSetting(existingColor);
                            ApplySetting(_ledColorSetting);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Must be overridden to supply the product's default color; reaching this base version
        /// throws.
        /// </summary>
        public virtual LEDColor DefaultLEDColor
        {
            get
            {
                throw new MissingMethodException("Implement in subclass");
            }
        }

        /// <summary>
        /// Returns the stored colors with DefaultLEDColor put first when no stored entry has type
        /// DEFAULT. The insert only changes the returned list, because nothing is written back.
        /// </summary>
        public List<LEDColor> AllLEDColors
        {
            get
            {
                List<LEDColor> allColors = _persistentStateManager.GetViperLedColors();
                if (allColors.Find(ledColor => (ledColor.Type == LED_COLOR_TYPE.DEFAULT)) == null)
                {
                    Logger.I($"Using default LED color: {DefaultLEDColor}");
                    allColors.Insert(0, DefaultLEDColor);
                }
                return allColors;
            }
        }

        /// <summary>
        /// The LED color active when a color creation transaction started; non-null means the
        /// transaction is open.
        /// </summary>
        private LEDColor _stashedLEDColor = null;

        /// <summary>
        /// Random values for testing. Each level is drawn from Utilities.Random between 0 and 1,
        /// each flag is true when its draw exceeds 0.5, and both modes are fixed. Presets and LED
        /// color are not part of this set.
        /// </summary>
        protected override HashSet<ProductSetting> MockSettings
        {
            get
            {
                return new HashSet<ProductSetting>()
                {
                    new MicMonitorLevelSetting(Core.Utilities.Utilities.Random(0f, 1f)),
                    new TonesLevelSetting(Core.Utilities.Utilities.Random(0f, 1f)),
                    new SHHEnabledSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5 ? true : false),
                    new GameChatMixSetting(Core.Utilities.Utilities.Random(0f, 1f)),
                    new VoicePromptsLevelSetting(Core.Utilities.Utilities.Random(0f, 1f)),
                    new ChatBoostEnabledSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5 ? true : false),
                    new MicNoiseGateEnabledSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5 ? true : false),
                    new StreamOutGameLevelSetting(Core.Utilities.Utilities.Random(0f, 1f)),
                    new StreamOutMicLevelSetting(Core.Utilities.Utilities.Random(0f, 1f)),
                    new MCUModeSetting(MCU_MODE.VIPERX_PC),
                    new LEDModeSetting(LED_MODE.AUDIO_METERING),
                    new LEDBrightnessSetting(Core.Utilities.Utilities.Random(0f, 1f)),
                };
            }
        }

        /// <summary>
        /// Optional. OnSettingUpdated checks it for null and calls it only when a broadcast is
        /// requested.
        /// </summary>
        public IViperSettingsListener SettingsListener { get; set; }

        /// <summary>
        /// Resolves the persistent-state service once from the locator. Every preset and color path
        /// below reads and writes through it.
        /// </summary>
        public ViperProduct() : base()
        {
            Logger.T("");
            _persistentStateManager = RENNONORLocator.Instance.Resolve<IPersistentState>();
        }

        #region Game Preset Transactions

        /// <summary>
        /// Opens the transaction by stashing what the getter resolves now, which is PURE when no
        /// preset can be determined. A second call without Commit or Abort logs a warning and keeps
        /// only the newer stash.
        /// </summary>
        public void StartCustomEQGamePresetCreationTransaction()
        {
            Logger.D($"Starting custom game preset creation transaction...");

            if (_stashedGamePreset != null)
            {
                Logger.W($"*** Replacing already stashed game preset. ***");
            }

            _stashedGamePreset = GamePreset;
        }

        /// <summary>
        /// Outside a transaction this logs and sends nothing. Inside one, it turns the caller's
        /// preset into an unnamed CUSTOM_EQ with key 0 and applies it without touching
        /// _gamePresetSetting. If that preview is later reported through OnSettingUpdated, the
        /// cache holds key 0 and GamePreset reads as PURE until Commit or Abort.
        /// </summary>
        public void PreviewCustomEQGamePreset(AudioPreset preset)
        {
            Logger.D($"Previewing custom game preset...");

            if (_stashedGamePreset == null)
            {
                Logger.W($"*** Previewing a custom game preset while not in a preview transaction... ***");
                return;
            }

            // These writes change the caller's own object, so the preset passed to Commit must
            // carry a name again.
            preset.Mode = AUDIO_PRESET_MODE.CUSTOM_EQ;
            preset.CustomEQ.Name = null;
            preset.CustomEQ.NameKey = 0;
            var setting = new GamePresetSetting(preset.CustomEQ);
            ApplySetting(setting);
        }

        /// <summary>
        /// A named custom EQ goes through the GamePreset setter. There, key 0 left by a preview
        /// normally matches no saved EQ, so the EQ is saved with a new key and applied. A preset
        /// with no EQ or no name re-applies the stash instead. The stash is cleared afterwards,
        /// ending the transaction even when none was open.
        /// </summary>
        public void CommitCustomEQGamePresetCreationTransaction(AudioPreset preset)
        {
            Logger.D($"Committing custom game preset creation transaction...");

            if (_stashedGamePreset == null)
            {
                Logger.E($"*** Committing a custom game preset while not in a preview transaction... ***");
            }
            else
            {
                if (preset.CustomEQ != null)
                {
                    if (!string.IsNullOrEmpty(preset.CustomEQ.Name))
                    {
                        GamePreset = preset;
                    }
                    else
                    {
                        // Re-applying the stash through the setter sends a command only if it
                        // differs from the cache, compared with AudioPreset.Equals.
                        Logger.E($"Preset custom EQ Name is null!");
                        // Revert the preview
                        GamePreset = _stashedGamePreset;
                    }
                }
                else
                {
                    Logger.E($"Preset custom EQ is null!");
                    // Revert the preview
                    GamePreset = _stashedGamePreset;
                }
            }

            _stashedGamePreset = null;
        }

        /// <summary>
        /// Restores the stash through the normal setter: a built-in stash is applied as its mode,
        /// and a custom one is matched to its saved EQ by NameKey. The stash is cleared in every
        /// case.
        /// </summary>
        public void AbortCustomEQGamePresetCreationTransaction()
        {
            Logger.D($"Aborting custom game preset creation transaction with stashed preset: {_stashedGamePreset}");

            if (_stashedGamePreset == null)
            {
                Logger.E($"*** Aborting a custom game preset while not in a preview transaction. ***");
            }
            else
            {
                // Clear old preview setting so application of new preset always elicits a config command
                _gamePresetSetting = null;
                GamePreset = _stashedGamePreset;
            }

            _stashedGamePreset = null;
        }

        /// <summary>
        /// Only custom EQ presets can be removed; built-in modes only log. DeleteGameCustomEQ also
        /// switches the active preset to PURE when the removed EQ was the active one.
        /// </summary>
        public void RemoveCustomEQGamePreset(AudioPreset preset)
        {
            Logger.D($"Removing custom game preset: {preset}");

            if (preset == null) { return; }
            if (preset.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
            {
                DeleteGameCustomEQ(preset.CustomEQ);
            }
            else
            {
                Logger.E("*** Cannot remove a game preset with mode " + Utilities.String(preset.Mode) + ". ***");
            }
        }

        #endregion

        #region Stream Preset Transactions

        /// <summary>
        /// Same as the game version, but stashes the resolved stream preset; calling it twice keeps
        /// only the newer stash.
        /// </summary>
        public void StartCustomEQStreamPresetCreationTransaction()
        {
            Logger.D($"Starting custom stream preset creation transaction...");

            if (_stashedStreamPreset != null)
            {
                Logger.W($"*** Replacing already stashed game preset. ***");
            }

            _stashedStreamPreset = StreamPreset;
        }

        /// <summary>
        /// Rewrites the caller's preset into an unnamed key-0 CUSTOM_EQ and applies it, but only
        /// while a stream transaction is open.
        /// </summary>
        public void PreviewCustomEQStreamPreset(AudioPreset preset)
        {
            Logger.D($"Previewing custom stream preset...");

            if (_stashedStreamPreset == null)
            {
                Logger.W($"*** Previewing a custom stream preset while not in a preview transaction... ***");
                return;
            }

            preset.Mode = AUDIO_PRESET_MODE.CUSTOM_EQ;
            preset.CustomEQ.Name = null;
            preset.CustomEQ.NameKey = 0;
            var setting = new StreamPresetSetting(preset.CustomEQ);
            ApplySetting(setting);
        }

        /// <summary>
        /// Saves and applies a named custom EQ through the StreamPreset setter, otherwise restores
        /// the stash, and then closes the transaction.
        /// </summary>
        public void CommitCustomEQStreamPresetCreationTransaction(AudioPreset preset)
        {
            Logger.D($"Committing custom stream preset creation transaction...");

            if (_stashedStreamPreset == null)
            {
                Logger.E($"*** Committing a custom stream preset while not in a preview transaction... ***");
            }
            else
            {
                if (preset.CustomEQ != null)
                {
                    if (!string.IsNullOrEmpty(preset.CustomEQ.Name))
                    {
                        StreamPreset = preset;
                    }
                    else
                    {
                        Logger.E($"Preset custom EQ Name is null!");
                        // Revert the preview
                        StreamPreset = _stashedStreamPreset;
                    }
                }
                else
                {
                    Logger.E($"Preset custom EQ is null!");
                    // Revert the preview
                    StreamPreset = _stashedStreamPreset;
                }
            }

            _stashedStreamPreset = null;
        }

        /// <summary>
        /// Resetting the cache first means the equality check in the setter cannot suppress the
        /// restore.
        /// </summary>
        public void AbortCustomEQStreamPresetCreationTransaction()
        {
            Logger.D($"Aborting custom stream preset creation transaction with stashed preset: {_stashedStreamPreset}");

            if (_stashedStreamPreset == null)
            {
                Logger.E($"*** Aborting a custom stream preset while not in a preview transaction. ***");
            }
            else
            {
                // Clear old preview setting so application of new preset always elicits a config command
                _streamPresetSetting = null;
                StreamPreset = _stashedStreamPreset;
            }

            _stashedStreamPreset = null;
        }

        /// <summary>
        /// Unlike the game version, there is no null check here, so a null preset reaches
        /// preset.Mode.
        /// </summary>
        public void RemoveCustomEQStreamPreset(AudioPreset preset)
        {
            Logger.D($"Removing custom stream preset: {preset}");

            if (preset.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
            {
                DeleteStreamCustomEQ(preset.CustomEQ);
            }
            else
            {
                Logger.E("*** Cannot remove a stream preset with mode " + Utilities.String(preset.Mode) + ". ***");
            }
        }

        #endregion

        #region LED Color Transactions

        /// <summary>
        /// Stashes the color the LEDColor getter resolves now, which is DefaultLEDColor when
        /// nothing saved matches.
        /// </summary>
        public void StartLEDColorCreationTransaction()
        {
            Logger.D($"Starting LED color creation transaction...");

            if (_stashedLEDColor != null)
            {
                Logger.W($"*** Replacing already stashed LED Color. ***");
            }

            _stashedLEDColor = LEDColor;
        }

        /// <summary>
        /// Clears the caller's color name and key and applies it as a preview. Because the type is
        /// left as it was, a DEFAULT-type color is previewed as DEFAULT.
        /// </summary>
        public void PreviewLEDColor(LEDColor color)
        {
            Logger.D($"Previewing LED color...");

            if (_stashedLEDColor == null)
            {
                Logger.W($"*** Previewing an LED Color while not in a preview transaction... ***");
                return;
            }

            color.Name = null;
            color.NameKey = 0;
            var setting = new LEDColorSetting(color);
            ApplySetting(setting);
        }

        /// <summary>
        /// A named color goes through the LEDColor setter. That setter gives a key-0, non-DEFAULT
        /// color a fresh key and stores it before applying. An unnamed color re-applies the stash
        /// instead.
        /// </summary>
        public void CommitLEDColorCreationTransaction(LEDColor color)
        {
            Logger.D($"Committing LED color creation transaction...");

            if (_stashedLEDColor == null)
            {
                Logger.E($"*** Committing a custom LED color while not in a preview transaction... ***");
            }
            else
            {
                if (!string.IsNullOrEmpty(color.Name))
                {
                    LEDColor = color;
                }
                else
                {
                    Logger.E($"LED color Name is null!");
                    // Revert the preview
                    LEDColor = _stashedLEDColor;
                }
            }

            // The stash is released only when it is a non-DEFAULT color. A DEFAULT-type stash
            // stays set after commit until Abort clears it or Start replaces it, so previews keep
            // being accepted.
            if ((_stashedLEDColor != null) &&
                (_stashedLEDColor.Type != LED_COLOR_TYPE.DEFAULT))
            {
                _stashedLEDColor = null;
            }
        }

        /// <summary>
        /// Clears the color cache first so the setter's equality check cannot skip the restore,
        /// then re-applies the stash and always clears it.
        /// </summary>
        public void AbortLEDColorCreationTransaction()
        {
            Logger.D($"Aborting LED color creation transaction with stashed color: {_stashedLEDColor}");

            if (_stashedLEDColor == null)
            {
                Logger.E($"*** Aborting a custom LED color while not in a preview transaction. ***");
            }
            else
            {
                // Clear old preview setting so application of new color always elicits a config command
                _ledColorSetting = null;
                LEDColor = _stashedLEDColor;
            }

            _stashedLEDColor = null;
        }

        /// <summary>
        /// DeleteLEDColor edits the fetched list in place, and the list is written back only when
        /// an entry was removed. DEFAULT-type entries are never matched, so the default color
        /// cannot be removed this way.
        /// </summary>
        public void RemoveLEDColor(LEDColor color)
        {
            Logger.D($"Removing LED color: {color}");

            List<LEDColor> currentLedColors = _persistentStateManager.GetViperLedColors();
            if (DeleteLEDColor(currentLedColors, color))
            {
                _persistentStateManager.StoreViperLedColors(currentLedColors);
            }
        }

        #endregion

        #region Custom EQ Persistence

        /// <summary>
        /// Linear search that returns the first EQ with the given key, or null when none has it.
        /// </summary>
        protected CustomEQ GetSavedCustomEQ(List<CustomEQ> persistentEQs, byte nameKey)
        {
            foreach (CustomEQ eq in persistentEQs)
            {
                if (eq.NameKey == nameKey)
                {
                    return eq;
                }
            }
            return null;
        }

        /// <summary>
        /// Keeps only entries with a non-empty name, so an unnamed stored EQ never appears in
        /// AllGamePresets or AllStreamPresets.
        /// </summary>
        protected List<CustomEQ> GetAllSavedCustomEQs(List<CustomEQ> persistentEQs)
        {
            List<CustomEQ> savedEQs = new List<CustomEQ>();
            foreach (CustomEQ eq in persistentEQs)
            {
                if (!string.IsNullOrEmpty(eq.Name))
                {
                    savedEQs.Add(eq);
                }
            }
            return savedEQs;
        }

        /// <summary>
        /// A name is valid when it is non-empty and no EQ in the list already uses it. The string
        /// == comparison is exact and case-sensitive.
        /// </summary>
        public bool IsCustomEQNameValid(List<CustomEQ> persistentEQs, string name)
        {
            if (string.IsNullOrEmpty(name)) { return false; }

            return (persistentEQs.Find(eq => (eq.Name == name)) == null);
        }

        /// <summary>
        /// Returns an already-keyed EQ unchanged and does not add it to the list. A named EQ with
        /// key 0 gets an unused random key and is appended, and the caller then stores the list. A
        /// null or unnamed EQ yields null. Duplicate names are not checked here;
        /// IsCustomEQNameValid is the separate check.
        /// </summary>
        protected CustomEQ AttachNameKeyToCustomEQ(List<CustomEQ> persistentEQs, CustomEQ newEq)
        {
            if (newEq != null)
            {
                if (newEq.NameKey != 0)
                {
                    Logger.D("LED color already contains NameKey.  Skipping NameKey creation.");
                    return newEq;
                }

                if (!string.IsNullOrEmpty(newEq.Name))
                {
                    byte nameKey;
                    bool duplicate;
                    // Draws are repeated until one misses every stored key. For example, with
                    // stored keys 3 and 17, a draw of 17 is rejected and a following draw of 42 is
                    // accepted.
                    do
                    {
                        nameKey = Core.Utilities.Utilities.Random((byte)1, (byte)255);
                        duplicate = false;
                        foreach (CustomEQ eq in persistentEQs)
                        {
                            if (nameKey == eq.NameKey)
                            {
                                duplicate = true;
                                break;
                            }
                        }
                    } while (duplicate);

                    newEq.NameKey = nameKey;
                    // Adds the caller's object itself, so the caller's EQ and the stored entry
                    // share the new key.
                    persistentEQs.Add(newEq);

                    return newEq;
                }
                else
                {
                    Logger.E($"Attempting to save custom game EQ with null name.");
                }
            }
            else
            {
                Logger.E($"Attempting to save null custom game EQ.");
            }

            return null;
        }

        /// <summary>
        /// Matches by NameKey alone, so a different object with the same key counts. Every entry
        /// with that key is removed, and true means at least one went. Null or an unknown key gives
        /// false.
        /// </summary>
        protected bool DeleteCustomEQ(List<CustomEQ> persistentEQs, CustomEQ eq)
        {
            if (eq != null)
            {
                var toRemove = persistentEQs.Find(x => x.NameKey == eq.NameKey);
                if (toRemove != null)
                {
                    return (persistentEQs.RemoveAll(x => x.NameKey == toRemove.NameKey) > 0);
                }
            }
            else
            {
                Logger.E($"Attempting to delete null custom EQ.");
            }

            return false;
        }

        #endregion

        #region Game Custom EQ Persistence

        /// <summary>
        /// Fetches the game EQ list and looks up the key; returns null when no EQ has it.
        /// </summary>
        protected CustomEQ SavedGameCustomEQ(byte nameKey)
        {
            var persistentEQs = _persistentStateManager.GetViperGameCustomEQs();

            return GetSavedCustomEQ(persistentEQs, nameKey);
        }

        /// <summary>
        /// Named game EQs only, in stored order; feeds AllGamePresets.
        /// </summary>
        protected List<CustomEQ> AllSavedGameCustomEQs()
        {
            var persistentEQs = _persistentStateManager.GetViperGameCustomEQs();
            return GetAllSavedCustomEQs(persistentEQs);
        }

        /// <summary>
        /// Checks a proposed name against every stored game EQ, named or not.
        /// </summary>
        public bool IsGameCustomEQNameValid(string name)
        {
            var currentEqs = _persistentStateManager.GetViperGameCustomEQs();
            return IsCustomEQNameValid(currentEqs, name);
        }

        /// <summary>
        /// The whole list is stored once a non-null EQ comes back, even when an already-keyed EQ
        /// left it unchanged. The returned EQ is the caller's object, now carrying its key.
        /// </summary>
        protected CustomEQ SaveNewGameCustomEQ(CustomEQ newEq)
        {
            var currentEqs = _persistentStateManager.GetViperGameCustomEQs();
            CustomEQ existingEq = AttachNameKeyToCustomEQ(currentEqs, newEq);
            if (existingEq == null)
            {
                return null;
            }

            _persistentStateManager.StoreViperGameCustomEQs(currentEqs);

            return existingEq;
        }

        /// <summary>
        /// The active preset is read before deletion because the getter resolves custom EQs from
        /// storage. Read afterwards, a deleted EQ would already have fallen back to PURE and would
        /// no longer match.
        /// </summary>
        protected void DeleteGameCustomEQ(CustomEQ eq)
        {
            AudioPreset currentGamePreset = GamePreset;

            var currentCustomEQs = _persistentStateManager.GetViperGameCustomEQs();
            if (DeleteCustomEQ(currentCustomEQs, eq))
            {
                _persistentStateManager.StoreViperGameCustomEQs(currentCustomEQs);
            }

            // For example, if the active preset uses the EQ being removed, the comparison by
            // CustomEQ.Equals succeeds and PURE is applied; a built-in active preset has no
            // CustomEQ and is left alone.
            if ((currentGamePreset.CustomEQ != null) &&
                currentGamePreset.CustomEQ.Equals(eq))
            {
                Logger.D($"Applying default Game preset...");
                GamePreset = DefaultGamePreset;
            }
        }

        #endregion

        #region Stream Custom EQ Persistence

        /// <summary>
        /// Fetches the stream EQ list and looks up the key; returns null when no EQ has it.
        /// </summary>
        protected CustomEQ SavedStreamCustomEQ(byte nameKey)
        {
            var persistentEQs = _persistentStateManager.GetViperStreamCustomEQs();

            return GetSavedCustomEQ(persistentEQs, nameKey);
        }

        protected List<CustomEQ> AllSavedStreamCustomEQs()
        {
            var persistentEQs = _persistentStateManager.GetViperStreamCustomEQs();
            return GetAllSavedCustomEQs(persistentEQs);
        }

        public bool IsStreamCustomEQNameValid(string name)
        {
            var currentEqs = _persistentStateManager.GetViperStreamCustomEQs();
            return IsCustomEQNameValid(currentEqs, name);
        }

        /// <summary>
        /// Stream counterpart of SaveNewGameCustomEQ: it attaches a key, then stores the stream
        /// list whenever the result is non-null.
        /// </summary>
        protected CustomEQ SaveNewStreamCustomEQ(CustomEQ newEq)
        {
            var currentEqs = _persistentStateManager.GetViperStreamCustomEQs();
            CustomEQ existingEq = AttachNameKeyToCustomEQ(currentEqs, newEq);
            if (existingEq == null)
            {
                return null;
            }

            _persistentStateManager.StoreViperStreamCustomEQs(currentEqs);

            return existingEq;
        }

        /// <summary>
        /// Reads StreamPreset before deleting, for the same reason as the game version, then falls
        /// back to PURE if the removed EQ was the active one.
        /// </summary>
        protected void DeleteStreamCustomEQ(CustomEQ eq)
        {
            AudioPreset currentStreamPreset = StreamPreset;

            var currentCustomEQs = _persistentStateManager.GetViperStreamCustomEQs();
            if (DeleteCustomEQ(currentCustomEQs, eq))
            {
                _persistentStateManager.StoreViperStreamCustomEQs(currentCustomEQs);
            }

            if ((currentStreamPreset.CustomEQ != null) &&
                currentStreamPreset.CustomEQ.Equals(eq))
            {
                Logger.D($"Applying default Stream preset...");
                StreamPreset = DefaultStreamPreset;
            }
        }

        #endregion

        #region LED Color Persistence

        /// <summary>
        /// Returns the first color with the key, or null when none has it.
        /// </summary>
        protected LEDColor GetLEDColor(List<LEDColor> viperLedColors, byte nameKey)
        {
            foreach (LEDColor color in viperLedColors)
            {
                if (color.NameKey == nameKey)
                {
                    return color;
                }
            }
            return null;
        }

        /// <summary>
        /// Named stored colors only; the default color is left out unless it is stored with a name.
        /// </summary>
        protected List<LEDColor> AllCustomLEDColors()
        {
            List<LEDColor> customColors = new List<LEDColor>();

            var allColors = _persistentStateManager.GetViperLedColors();
            foreach (LEDColor c in allColors)
            {
                if (!string.IsNullOrEmpty(c.Name))
                {
                    customColors.Add(c);
                }
            }

            return customColors;
        }

        /// <summary>
        /// Rejects empty names and any name already used by a stored color, compared exactly.
        /// </summary>
        public bool IsLEDColorNameValid(string name)
        {
            if (string.IsNullOrEmpty(name)) { return false; }

            var currentColors = _persistentStateManager.GetViperLedColors();
            foreach (LEDColor color in currentColors)
            {
                if (color.Name == name)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Unlike the custom EQ version, this stores the list itself once a key is attached.
        /// DEFAULT-type and already-keyed colors are returned unchanged without being stored, and
        /// null or unnamed colors yield null.
        /// </summary>
        protected LEDColor AttachNameKeyToLEDColor(List<LEDColor> viperLedColors, LEDColor newColor)
        {
            if (newColor != null)
            {
                if (newColor.Type == LED_COLOR_TYPE.DEFAULT)
                {
                    Logger.D("LED color type default.  Skipping NameKey creation.");
                    return newColor;
                }

                if (newColor.NameKey != 0)
                {
                    Logger.D("LED color already contains NameKey.  Skipping NameKey creation.");
                    return newColor;
                }

                if (!string.IsNullOrEmpty(newColor.Name))
                {
                    byte nameKey;
                    bool duplicate;
                    do
                    {
                        // Keeps drawing until the key is unused by every stored color, including
                        // DEFAULT ones.
                        nameKey = Core.Utilities.Utilities.Random((byte)1, (byte)255);
                        duplicate = false;
                        foreach (LEDColor color in viperLedColors)
                        {
                            if (nameKey.Equals(color.NameKey))
                            {
                                duplicate = true;
                                break;
                            }
                        }
                    } while (duplicate);

                    newColor.NameKey = nameKey;
                    viperLedColors.Add(newColor);
                    _persistentStateManager.StoreViperLedColors(viperLedColors);

                    return newColor;
                }
                else
                {
                    Logger.E($"Attempting to save LED color with null name.");
                }
            }
            else
            {
                Logger.E($"Attempting to save null LED color.");
            }

            return null;
        }

        /// <summary>
        /// Edits the given list but does not store it; RemoveLEDColor does that. The active color
        /// is read before removal, because the getter re-reads the stored colors.
        /// </summary>
        protected bool DeleteLEDColor(List<LEDColor> viperLedColors, LEDColor color)
        {
            if (color != null)
            {
                LEDColor currentLEDColor = LEDColor;

                // DEFAULT-type entries are never chosen, so asking to delete the default color
                // returns false and changes nothing.
                var toRemove = viperLedColors.Find(existingColor => (color.NameKey == existingColor.NameKey) && (existingColor.Type != LED_COLOR_TYPE.DEFAULT));
                if (toRemove == null)
                {
                    return false;
                }

                viperLedColors.RemoveAll(ledColor => (ledColor.NameKey == color.NameKey));

                // Compared with LEDColor.Equals against the caller's color. When the active color
                // was removed, the default is applied through the setter, and for a DEFAULT-type
                // color that setter stores nothing.
                if ((currentLEDColor != null) &&
                    (currentLEDColor.Equals(color)))
                {
                    Logger.D($"Applying default LED color...");
                    LEDColor = DefaultLEDColor;
                }

                return true;
            }
            else
            {
                Logger.E($"Attempting to delete null LED color.");
            }

            return false;
        }

        #endregion

        #region Workflow Calls

        /// <summary>
        /// Runs the product-specific load workflow for the given input.
        /// </summary>
        protected override void Load(LoadProductWorkflowInput input)
        {
            WorkflowManager.Run(new Workflows.LoadProductWorkflow(input));
        }

        /// <summary>
        /// Runs an ApplySettingWorkflow for a ready-made input.
        /// </summary>
        protected override void ApplySetting(ApplySettingWorkflowInput input)
        {
            WorkflowManager.Run(new ApplySettingWorkflow(input));
        }

        /// <summary>
        /// Chooses the workflow by setting type: an MCU mode goes to ApplyMCUModeWorkflow and
        /// everything else to ApplySettingWorkflow. The queued-settings timer is restarted after
        /// either.
        /// </summary>
        protected override void _ApplySetting(ProductSetting setting)
        {
            Logger.T($"setting: {setting}");

            if (setting is MCUModeSetting mcuModeSetting)
            {
                // Create an ApplyMCUMode workflow to set the config when finished
                ApplyMCUModeWorkflowInput input = new ApplyMCUModeWorkflowInput(this, mcuModeSetting);
                WorkflowManager.Run(new ApplyMCUModeWorkflow(input));
            }
            else
            {
                ApplySettingWorkflowInput input = new ApplySettingWorkflowInput(this, setting);
                WorkflowManager.Run(new ApplySettingWorkflow(input));
            }

            RestartQueuedSettingsTimer();
        }

        /// <summary>
        /// The base handling runs first. Each branch then replaces its cache with the reported
        /// object itself, so the getters read the reported values from then on.
        /// </summary>
        protected override void OnSettingUpdated(ProductSetting setting, bool broadcast = false)
        {
            base.OnSettingUpdated(setting, broadcast);

            Logger.D($"setting: {setting}");

            // Listener calls happen only when broadcast is true and a listener is set, so a silent
            // update changes the cache alone.
            if (setting is MicMonitorLevelSetting micMonitorLevelSetting)
            {
                _micMonitorLevelSetting = micMonitorLevelSetting;
                if (broadcast)
                {
                    if (SettingsListener != null)
                    {
                        SettingsListener.OnMicMonitorLevelChanged(micMonitorLevelSetting.Level);
                    }
                }
            }
            else if (setting is TonesLevelSetting tonesLevelSetting)
            {
                _tonesLevelSetting = tonesLevelSetting;
                if (broadcast)
                {
                    if (SettingsListener != null)
                    {
                        SettingsListener.OnTonesLevelChanged(tonesLevelSetting.Level);
                    }
                }
            }
            else if (setting is SHHEnabledSetting shhEnabledSetting)
            {
                _shhEnabledSetting = shhEnabledSetting;
                if (broadcast)
                {
                    if (SettingsListener != null)
                    {
                        SettingsListener.OnSHHEnabledChanged(shhEnabledSetting.Enabled);
                    }
                }
            }
            else if (setting is GameChatMixSetting gameChatMixSetting)
            {
                _gameChatMixSetting = gameChatMixSetting;
                if (broadcast)
                {
                    if (SettingsListener != null)
                    {
                        SettingsListener.OnGameChatMixChanged(gameChatMixSetting.Mix);
                    }
                }
            }
            else if (setting is VoicePromptsLevelSetting voicePromptsLevelSetting)
            {
                _voicePromptsLevelSetting = voicePromptsLevelSetting;
                if (broadcast)
                {
                    if (SettingsListener != null)
                    {
                        SettingsListener.OnVoicePromptsLevelChanged(voicePromptsLevelSetting.Level);
                    }
                }
            }
            else if (setting is ChatBoostEnabledSetting chatBoostEnabledSetting)
            {
                _chatBoostEnabledSetting = chatBoostEnabledSetting;
                if (broadcast)
                {
                    if (SettingsListener != null)
                    {
                        SettingsListener.OnChatBoostEnabledChanged(chatBoostEnabledSetting.Enabled);
                    }
                }
            }
            else if (setting is MicNoiseGateEnabledSetting micNoiseGateEnabledSetting)
            {
                _micNoiseGateEnabledSetting = micNoiseGateEnabledSetting;
                if (broadcast)
                {
                    if (SettingsListener != null)
                    {
                        SettingsListener.OnMicNoiseGateEnabledChanged(micNoiseGateEnabledSetting.Enabled);
                    }
                }
            }
            else if (setting is StreamOutGameLevelSetting streamOutGameLevelSetting)
            {
                _streamOutGameLevelSetting = streamOutGameLevelSetting;
                if (broadcast)
                {
                    if (SettingsListener != null)
                    {
                        SettingsListener.OnStreamOutGameLevelChanged(streamOutGameLevelSetting.Level);
                    }
                }
            }
            else if (setting is StreamOutMicLevelSetting streamOutMicLevelSetting)
            {
                _streamOutMicLevelSetting = streamOutMicLevelSetting;
                if (broadcast)
                {
                    if (SettingsListener != null)
                    {
                        SettingsListener.OnStreamOutMicLevelChanged(streamOutMicLevelSetting.Level);
                    }
                }
            }
            else if (setting is LEDModeSetting ledModeSetting)
            {
                // LED mode reports are cached without notifying the listener, even when a
                // broadcast is requested.
                _ledModeSetting = ledModeSetting;
            }
            else if (setting is LEDBrightnessSetting ledBrightnessSetting)
            {
                _ledBrightnessSetting = ledBrightnessSetting;
                if (broadcast)
                {
                    if (SettingsListener != null)
                    {
                        SettingsListener.OnLEDBrightnessChanged(ledBrightnessSetting.Brightness);
                    }
                }
            }
            else if (setting is MCUModeSetting mcuModeSetting)
            {
                _mcuModeSetting = mcuModeSetting;
                if (broadcast)
                {
                    if (SettingsListener != null)
                    {
                        SettingsListener.OnMCUModeChanged(mcuModeSetting.Mode);
                    }
                }
            }
            else if (setting is GamePresetSetting gamePresetSetting)
            {
                // Presets and LED color are cached without any listener call; their getters
                // re-resolve them from storage on the next read.
                _gamePresetSetting = gamePresetSetting;
            }
            else if (setting is StreamPresetSetting streamPresetSetting)
            {
                _streamPresetSetting = streamPresetSetting;
            }
            else if (setting is LEDColorSetting ledColorSetting)
            {
                _ledColorSetting = ledColorSetting;
            }
        }

        /// <summary>
        /// Apart from the base handling, only a finished MCU mode workflow adds anything, and that
        /// is a log line.
        /// </summary>
        protected override void OnWorkflowFinished(Workflow workflow, WorkflowOutput output)
        {
            base.OnWorkflowFinished(workflow, output);

            if (workflow is ApplyMCUModeWorkflow)
            {
                Logger.D("Setting MCU mode succeeded!");
            }
        }

        /// <summary>
        /// After the base handling, a failed MCU mode workflow has the setting found in its output
        /// republished with broadcast, so the cache and listener show that mode. A missing or
        /// mistyped output only logs.
        /// </summary>
        protected override void OnWorkflowFailed(Workflow workflow, WorkflowTask failedTask, Error error)
        {
            base.OnWorkflowFailed(workflow, failedTask, error);

            try
            {
                if (workflow != null)
                {
                    if (workflow is ApplyMCUModeWorkflow mcuModeWorkflow)
                    {
                        Logger.E("*** Setting MCU mode failed! ***");

                        // Stored MCU mode setting is in the Output
                        if (mcuModeWorkflow.Output != null)
                        {
                            if (mcuModeWorkflow.Output is ApplyMCUModeWorkflowOutput output)
                            {
                                MCUModeSetting newSetting = output.MCUModeSetting;
                                if (newSetting != null)
                                {
                                    // Set the output setting as the new setting on failure
                                    // so it displays in the UI
                                    OnSettingUpdated(newSetting, broadcast: true);
                                }
                                else
                                {
                                    Logger.E($"ApplyMCUModeWorkflow.Output.MCUModeSetting is null.");
                                }
                            }
                            else
                            {
                                Logger.E($"ApplyMCUModeWorkflow.Output is not an ApplyMCUModeWorkflowOutput.");
                            }
                        }
                        else
                        {
                            Logger.E($"ApplyMCUModeWorkflow.Output is null.");
                        }
                    }
                }
                else
                {
                    Logger.E($"Error: 'workflow' is null!");
                }
            }
            catch (Exception e)
            {
                Logger.E ("Exception: " + e.Message);
                // Exceptions raised during this recovery are logged and sent to the analytics
                // logger instead of being thrown on to the caller.
                RENNONORLocator.Instance.Resolve<IAnalyticsLogger>().SendLog(AnalyticsLogLevel.Error, $"ViperProduct - {e}");
            }
        }

        #endregion
    }
}
