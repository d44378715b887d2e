/*
 * Keeps a cached setting object for each adjustable feature of a Viper device and exposes each one
 * as a property. A property setter builds a new setting and passes it to ApplySetting;
 * `_ApplySetting` runs it as a workflow, and `OnSettingUpdated` stores the confirmed setting back
 * into its field and may notify `SettingsListener`. Game presets, stream presets and LED colours
 * can refer to user-made entries kept in `PersistentState` lists, each identified by a random
 * non-zero `NameKey`. For each of these three, a start/preview/commit/abort sequence stashes the
 * current value, applies unsaved previews, and then either stores the new entry or restores the
 * stash. Deleting the entry that is in use switches back to a default.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using RENNONOR.Locator;
using RENNONOR.Utilities;
using RENNONOR.HSAnalytics;
using RENNONOR.Products.Workflows;
using RENNONOR.Products.Workflows.InputOutputs;
using RENNONOR.Products.Viper.Workflows;
using RENNONOR.Products.Workflows.Tasks;
using RENNONOR.Products.Settings;
using RENNONOR.Products.Viper.Settings;
using RENNONOR.Products.Viper.Listeners;
using RENNONOR.Products.Viper.Workflows.InputOutputs;

namespace RENNONOR.Products.Viper
{

    /// <summary>
    /// Subclasses must override `DefaultLEDColor`, because the version here throws and the
    /// `LEDColor` getter, `AllLEDColors` and `DeleteLEDColor` can all reach it.
    /// </summary>
    public class ViperProduct : Product
    {

        /// <summary>
        /// Cached setting for this feature, replaced by the setter below and by `OnSettingUpdated`.
        /// The getter reads through it, so it has to be non-null before the property is read.
        /// </summary>
        private MicMonitorLevelSetting _micMonitorLevelSetting;
        /// <summary>
        /// The other scalar properties below follow the same pattern. A setter does nothing when
        /// the value is unchanged; otherwise it replaces the cached setting and applies it, so the
        /// getter returns the new value at once, before any workflow result arrives.
        /// </summary>
        public float MicMonitorLevel
        {
            get { return _micMonitorLevelSetting.Level; }
            set
            {
                // This is an exact float comparison. 0.5f against 0.5000001f counts as a change
                // and is applied, and setting the same level again sends nothing.
                if (value != _micMonitorLevelSetting.Level)
                {
                    // The field is swapped for a fresh object before ApplySetting, so a reading
                    // taken while the setting is being applied already sees the requested value.
                    _micMonitorLevelSetting = new MicMonitorLevelSetting(value);
                    ApplySetting(_micMonitorLevelSetting);
                }
            }
        }

        private TonesLevelSetting _tonesLevelSetting;
        public float TonesLevel
        {
            get { return _tonesLevelSetting.Level; }
            set
            {
                if (value != _tonesLevelSetting.Level)
                {
                    _tonesLevelSetting = new TonesLevelSetting(value);
                    ApplySetting(_tonesLevelSetting);
                }
            }
        }

        private SHHEnabledSetting _shhEnabledSetting;
        /// <summary>
        /// Boolean features use the same rule: assigning the current value again is a no-op.
        /// </summary>
        public bool SHHEnabled
        {
            get { return _shhEnabledSetting.Enabled; }
            set
            {
                if (value != _shhEnabledSetting.Enabled)
                {
                    _shhEnabledSetting = new SHHEnabledSetting(value);
                    ApplySetting(_shhEnabledSetting);
                }
            }
        }

        private GameChatMixSetting _gameChatMixSetting;
        public float GameChatMix
        {
            get { return _gameChatMixSetting.Mix; }
            set
            {
                if (value != _gameChatMixSetting.Mix)
                {
                    _gameChatMixSetting = new GameChatMixSetting(value);
                    ApplySetting(_gameChatMixSetting);
                }
            }
        }

        private VoicePromptsLevelSetting _voicePromptsLevelSetting;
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

        private ChatBoostEnabledSetting _chatBoostEnabledSetting;
        public bool ChatBoostEnabled
        {
            get { return _chatBoostEnabledSetting.Enabled; }
            set
            {
                if (value != _chatBoostEnabledSetting.Enabled)
                {
                    _chatBoostEnabledSetting = new ChatBoostEnabledSetting(value);
                    ApplySetting(_chatBoostEnabledSetting);
                }
            }
        }

        private MicNoiseGateEnabledSetting _micNoiseGateEnabledSetting;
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

        private StreamOutGameLevelSetting _streamOutGameLevelSetting;
        public float StreamOutGameLevel
        {
            get { return _streamOutGameLevelSetting.Level; }
            set
            {
                if (value != _streamOutGameLevelSetting.Level)
                {
                    _streamOutGameLevelSetting = new StreamOutGameLevelSetting(value);
                    ApplySetting(_streamOutGameLevelSetting);
                }
            }
        }

        private StreamOutMicLevelSetting _streamOutMicLevelSetting;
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

        private MCUModeSetting _mcuModeSetting;
        /// <summary>
        /// `_ApplySetting` sends an `MCUModeSetting` through its own workflow. If that workflow
        /// fails, `OnWorkflowFailed` writes the mode it reports back into this field.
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

        private LEDModeSetting _ledModeSetting;
        /// <summary>
        /// When `OnSettingUpdated` stores this mode, `SettingsListener` is never told, even with
        /// broadcast set.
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

        private LEDBrightnessSetting _ledBrightnessSetting;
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

        /// <summary>
        /// `_gamePresetSetting` may be null, unlike the scalar fields; the getter then falls back
        /// to the default. `_stashedGamePreset` holds the preset from before a creation
        /// transaction, and it is non-null only while one is open.
        /// </summary>
        private GamePresetSetting _gamePresetSetting;
        private AudioPreset _stashedGamePreset;
        public AudioPreset GamePreset
        {
            // Builds a fresh `AudioPreset` from the cached setting. A custom EQ is resolved again
            // from the stored list by its key, so later changes to the stored entry are picked up.
            // Each failed case ends in `DefaultGamePreset`, so this never returns null.
            get
            {
                if (_gamePresetSetting != null)
                {
                    AUDIO_PRESET_MODE mode = _gamePresetSetting.Mode;
                    switch (mode)
                    {
                     case AUDIO_PRESET_MODE.CUSTOM_EQ:
                      {
                       // Only the key is used here; the rest of the cached EQ is ignored in favour
                       // of the stored copy.
                       byte key = _gamePresetSetting.AudioPreset.CustomEQ.NameKey;
                       // Stored entries get keys drawn from `Random(1, 0xFF)` in
                       // `SaveNewCustomEQ`, while previews set the key to 0. A key of 0 therefore
                       // marks an unsaved preview and is never looked up.
                       if (key > 0)
                       {
                        CustomEQ customEQ = SavedGameCustomEQ(key);
                        if (customEQ != null)
                        {
                         return new AudioPreset(customEQ);
                        }
                        else
                        {
                         Logger.E(string.Format("Could not find saved Game preset for custom EQ NameKey: '0x{0:X2}'", _gamePresetSetting.AudioPreset.CustomEQ.NameKey));
                        }
                       }
                       else
                       {
                        Logger.D("Ignoring saved Game preset for custom EQ NameKey 0.");
                       }
                       // The break leaves the switch, so a missing or zero-key EQ falls through to
                       // the warning and the default below.
                       break;
                      }
                     default:
                      {
                       // Built-in modes need no lookup; the preset is made from the mode alone.
                       return new AudioPreset(mode);
                      }
                    }
                }

                Logger.W("Could not determine active Game Preset, using default");
                return DefaultGamePreset;
            }
            set
            {
                // Null is ignored. A value equal to the cached preset is skipped unless the cache
                // is empty, which is why the abort methods clear the cache before restoring a
                // stash.
                if (value != null) {
                    if (_gamePresetSetting == null || _gamePresetSetting.AudioPreset == null || !value.Equals(_gamePresetSetting.AudioPreset)) {
                        if (value.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
                        {
                            // A custom EQ is matched to a stored one by `NameKey` only, so a known
                            // key reuses the stored entry even if the passed name or bands differ.
                            CustomEQ savedEQ = PersistentState.Instance.ViperGameCustomEQs.Find(eq => eq.NameKey == value.CustomEQ.NameKey);
                            if (savedEQ == null)
                            {
                                /*
                                 * This is a new EQ that hasn't been saved or applied yet.
                                 * It may also just be in the middle of a creation transaction.
                                 */
                                savedEQ = SaveNewGameCustomEQ(value.CustomEQ);
                                // `SaveNewGameCustomEQ` returns null when the EQ has no name.
                                // Nothing is cached or applied then, and the previous preset stays
                                // active.
                                if (savedEQ == null) { return; }
                            }

                            // The cached setting wraps the stored EQ rather than the caller's
                            // object. The two are the same object when the EQ was just saved,
                            // since saving adds the passed object itself.
                            _gamePresetSetting = new GamePresetSetting(new AudioPreset(savedEQ));
                            ApplySetting(_gamePresetSetting);
                        }
                        else
                        {
                            // Any other data carried by a non-custom value is dropped; only its
                            // mode goes into the new setting.
                            _gamePresetSetting = new GamePresetSetting(new AudioPreset(value.Mode));
                            ApplySetting(_gamePresetSetting);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The preset with mode value 0. Each read returns a new instance.
        /// </summary>
        private AudioPreset DefaultGamePreset { get => new AudioPreset((AUDIO_PRESET_MODE)0); }
        /// <summary>
        /// The four built-in modes, values 0 to 3, come first, then one preset for each stored game
        /// EQ that has a non-empty name.
        /// </summary>
        public List<AudioPreset> AllGamePresets {
            get
            {
                List<AudioPreset> gamePresets = new List<AudioPreset>();

                gamePresets.Add(new AudioPreset((AUDIO_PRESET_MODE)0));
                gamePresets.Add(new AudioPreset((AUDIO_PRESET_MODE)1));
                gamePresets.Add(new AudioPreset((AUDIO_PRESET_MODE)2));
                gamePresets.Add(new AudioPreset((AUDIO_PRESET_MODE)3));

                foreach (CustomEQ eq in AllSavedGameCustomEQs()) {
                    gamePresets.Add(new AudioPreset(eq));
                }

                // Distinct uses `AudioPreset`'s own equality and keeps the first of each set of
                // equal items, so built-ins stay ahead of custom entries.
                return gamePresets.Distinct().ToList();
            }
        }

        private StreamPresetSetting _streamPresetSetting;
        private AudioPreset _stashedStreamPreset;
        /// <summary>
        /// Works like `GamePreset` step for step, but reads and saves the stream EQ list and the
        /// stream setting field.
        /// </summary>
        public AudioPreset StreamPreset
        {
            get
            {
                if (_streamPresetSetting != null)
                {
                    AUDIO_PRESET_MODE mode = _streamPresetSetting.Mode;
                    switch (mode)
                    {
                        case AUDIO_PRESET_MODE.CUSTOM_EQ:
                            {
                                byte key = _streamPresetSetting.AudioPreset.CustomEQ.NameKey;
                                if (key > 0)
                                {
                                    CustomEQ customEQ = SavedStreamCustomEQ(key);
                                    if (customEQ != null)
                                    {
                                        return new AudioPreset(customEQ);
                                    }
                                    else
                                    {
                                        Logger.E(string.Format("Could not find saved Stream preset for custom EQ NameKey: '0x{0:X2}'", _streamPresetSetting.AudioPreset.CustomEQ.NameKey));
                                    }
                                }
                                else
                                {
                                    Logger.D("Ignoring saved Stream preset for custom EQ NameKey 0.");
                                }
                                break;
                            }
                        default:
                            {
                                return new AudioPreset(mode);
                            }
                    }
                }

                Logger.W("Could not determine active Stream Preset, using default");
                return DefaultStreamPreset;
            }
            set
            {
                if (value != null) {
                    if (_streamPresetSetting == null || _streamPresetSetting.AudioPreset == null || !value.Equals(_streamPresetSetting.AudioPreset)) {
                        if (value.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
                        {
                            // This lookup uses the stream list, so a key saved for a game EQ is
                            // not found here.
                            CustomEQ savedEQ = PersistentState.Instance.ViperStreamCustomEQs.Find(eq => eq.NameKey == value.CustomEQ.NameKey);
                            if (savedEQ == null)
                            {
                                /*
                                 * This is a new EQ that hasn't been saved or applied yet.
                                 * It may also just be in the middle of a creation transaction.
                                 */
                                savedEQ = SaveNewStreamCustomEQ(value.CustomEQ);
                                if (savedEQ == null) { return; }
                            }

                            _streamPresetSetting = new StreamPresetSetting(new AudioPreset(savedEQ));
                            ApplySetting(_streamPresetSetting);
                        }
                        else
                        {
                            _streamPresetSetting = new StreamPresetSetting(new AudioPreset(value.Mode));
                            ApplySetting(_streamPresetSetting);
                        }
                    }
                }
            }
        }
        private AudioPreset DefaultStreamPreset { get => new AudioPreset((AUDIO_PRESET_MODE)0); }
        /// <summary>
        /// Same construction as `AllGamePresets`, but custom entries come from the stored stream
        /// EQs.
        /// </summary>
        public List<AudioPreset> AllStreamPresets {
            get
            {
                List<AudioPreset> streamPresets = new List<AudioPreset>();

                streamPresets.Add(new AudioPreset((AUDIO_PRESET_MODE)0));
                streamPresets.Add(new AudioPreset((AUDIO_PRESET_MODE)1));
                streamPresets.Add(new AudioPreset((AUDIO_PRESET_MODE)2));
                streamPresets.Add(new AudioPreset((AUDIO_PRESET_MODE)3));

                foreach (CustomEQ eq in AllSavedStreamCustomEQs())
                {
                    streamPresets.Add(new AudioPreset(eq));
                }

                return streamPresets.Distinct().ToList();
            }
        }

        private LEDColorSetting _ledColorSetting;
        private LEDColor _stashedLEDColor;
        public LEDColor LEDColor
        {
            // Resolves the cached colour's key against the stored colours. An unset cache, a zero
            // key or a missing entry all lead to `DefaultLEDColor`, which throws unless a subclass
            // overrides it.
            get
            {
                if (_ledColorSetting != null)
                {
                    byte key = _ledColorSetting.Color.NameKey;
                    // Previews set the key to 0, so a preview colour is never looked up and reads
                    // as the default.
                    if (key > 0)
                    {
                        LEDColor color = SavedLEDColor(key);
                        if (color != null)
                        {
                            return color;
                        }
                        else
                        {
                            Logger.W(string.Format("Could not find saved LED color for NameKey: '0x{0:X2}'", _ledColorSetting.Color.NameKey));
                        }
                    }
                    else
                    {
                        Logger.D("Ignoring saved LED color for NameKey 0.");
                    }
                }

                return DefaultLEDColor;
            }
            set
            {
                if (value != null)
                {
                    // A colour equal to the cached one is skipped. A different colour is matched to
                    // a stored colour by a non-zero NameKey, or else given a key and stored first,
                    // and is applied only when a colour results.
                    if (_ledColorSetting == null || _ledColorSetting.Color == null || !value.Equals(_ledColorSetting.Color))
                    {
                        // `SaveNewLEDColor` returns a `DEFAULT`-type colour unchanged, without
                        // giving it a key or storing it. Such a colour is still applied, with
                        // whatever key it already had.
                        LEDColor savedColor = (value.NameKey > 0 ? SavedLEDColor(value.NameKey) : null) ?? SaveNewLEDColor(value);
                        if (savedColor != null)
                        {
                            _ledColorSetting = new LEDColorSetting(savedColor);
                            ApplySetting(_ledColorSetting);
                        }
                    }
                }
            }
        }

        /*
         * Concrete subclasses should implement.
         */
        public virtual LEDColor DefaultLEDColor
        {
            // Any code path that needs a default colour throws `MissingMethodException` here
            // unless a subclass overrides this property.
            get => throw new MissingMethodException("Implement in subclass");
        }

        /// <summary>
        /// Unlike `AllCustomLEDColors`, this keeps stored colours without names too. The returned
        /// list is a distinct copy, so adding to it does not change the store.
        /// </summary>
        public List<LEDColor> AllLEDColors
        {
            get
            {
                List<LEDColor> ledColors = PersistentState.Instance.ViperLEDColors;
                if (ledColors.Count < 1)
                {
                    LEDColor defaultColor = DefaultLEDColor;
                    Logger.I(string.Format("Using default LED color: {0}", defaultColor));
                    // When the store is empty, the default colour is added to the stored list
                    // itself, not just to the result; `Save` is not called here.
                    ledColors.Add(defaultColor);
                }
                return ledColors.Distinct().ToList();
            }
        }

        protected override HashSet<ProductSetting> FakeSettings
        {
            get
            {
                return new HashSet<ProductSetting>()
                {
                    new MicMonitorLevelSetting(Utilities.Utilities.Random(0f, 1f)),
                    new TonesLevelSetting(Utilities.Utilities.Random(0f, 1f)),
                    new SHHEnabledSetting(Utilities.Utilities.Random(0f, 1f) > 0.5),
                    new GameChatMixSetting(Utilities.Utilities.Random(0f, 1f)),
                    new VoicePromptsLevelSetting(Utilities.Utilities.Random(0f, 1f)),
                    new ChatBoostEnabledSetting(Utilities.Utilities.Random(0f, 1f) > 0.5),
                    new MicNoiseGateEnabledSetting(Utilities.Utilities.Random(0f, 1f) > 0.5),
                    new StreamOutGameLevelSetting(Utilities.Utilities.Random(0f, 1f)),
                    new StreamOutMicLevelSetting(Utilities.Utilities.Random(0f, 1f)),
                    new MCUModeSetting(MCU_MODE.VIPERX_PC),
                    new LEDModeSetting(LED_MODE.AUDIO_METERING),
                    new LEDBrightnessSetting(Utilities.Utilities.Random(0f, 1f))
                };
            }
        }

        /// <summary>
        /// Called only from `OnSettingUpdated` when broadcast is true, and only for the scalar
        /// features other than LED mode; may be null.
        /// </summary>
        public IViperSettingsListener SettingsListener { get; set; }

        public ViperProduct()
        {
            Logger.T("ViperProduct()");
        }

        /// <summary>
        /// Stashes the resolved current preset, which is never null, so the preview and commit
        /// calls can check whether a transaction is open. A second start replaces the stash with a
        /// warning, losing the earlier one.
        /// </summary>
        public void StartCustomEQGamePresetCreationTransaction()
        {
            Logger.D("Starting custom game preset creation transaction...");
            if (_stashedGamePreset != null)
            {
                Logger.W("*** Replacing already stashed game preset. ***");
            }
            _stashedGamePreset = this.GamePreset;
        }

        /// <summary>
        /// Needs an open transaction, or it returns without applying anything. The preview is
        /// applied directly and never goes through the `GamePreset` setter, so nothing is stored
        /// and `_gamePresetSetting` is not changed here.
        /// </summary>
        public void PreviewCustomEQGamePreset(AudioPreset preset)
        {
            Logger.D("Previewing custom game preset...");
            if (_stashedGamePreset == null)
            {
                Logger.W("*** Previewing a custom game preset while not in a preview transaction... ***");
                return;
            }

            // Don't save this to the PhysicalDevice
            preset.Mode = AUDIO_PRESET_MODE.CUSTOM_EQ;
            // The caller's object is changed in place. Once previewed, a preset has no name and
            // key 0, so it needs a new name before it can be committed.
            preset.CustomEQ.Name = null;
            preset.CustomEQ.NameKey = 0;

            // Built from the EQ alone, so the setting carries custom bands with key 0.
            GamePresetSetting previewSetting = new GamePresetSetting(preset.CustomEQ);
            ApplySetting(previewSetting);
        }

        /// <summary>
        /// With a named EQ, the preset goes through the `GamePreset` setter, which stores it with a
        /// new key if its key is unknown. Without a name or EQ, the stash is applied again. The
        /// stash is cleared in every case, including when no transaction was open.
        /// </summary>
        public void CommitCustomEQGamePresetCreationTransaction(AudioPreset preset)
        {
            Logger.D("Committing custom game preset creation transaction...");
            if (_stashedGamePreset == null)
            {
                Logger.E("*** Committing a custom game preset while not in a preview transaction... ***");
            }
            else
            {
                if (preset.CustomEQ != null)
                {
                    if (!string.IsNullOrEmpty(preset.CustomEQ.Name))
                    {
                        this.GamePreset = preset;
                    }
                    else
                    {
                        Logger.E("Preset custom EQ Name is null!");
                        // If `_gamePresetSetting` still equals the stash, the setter skips this
                        // call, and the device keeps the preview.
                        this.GamePreset = _stashedGamePreset;
                    }
                }
                else
                {
                    Logger.E("Preset custom EQ is null!");
                    this.GamePreset = _stashedGamePreset;
                }
            }
            _stashedGamePreset = null;
        }

        /// <summary>
        /// Restores the preset from before the transaction and closes it. With no stash open,
        /// nothing is applied.
        /// </summary>
        public void AbortCustomEQGamePresetCreationTransaction()
        {
            Logger.D(string.Format("Aborting custom game preset creation transaction with stashed preset: {0}", _stashedGamePreset));
            if (_stashedGamePreset == null)
            {
                Logger.E("*** Aborting a custom game preset while not in a preview transaction. ***");
            }
            else
            {
                // Clearing the cache first lets the setter's equality check pass. Otherwise a
                // cache still equal to the stash would skip the call and leave the preview on the
                // device.
                _gamePresetSetting = null;
                this.GamePreset = _stashedGamePreset;
            }
            _stashedGamePreset = null;
        }

        /// <summary>
        /// Null is ignored, and built-in presets are refused with a log. Custom EQs are deleted by
        /// key, and the preset goes back to the default if the deleted EQ was the one in use.
        /// </summary>
        public void RemoveCustomEQGamePreset(AudioPreset preset)
        {
            Logger.D(string.Format("Removing custom game preset: {0}", preset));
            if (preset == null)
            {
                return;
            }
            if (preset.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
            {
                DeleteGameCustomEQ(preset.CustomEQ);
            }
            else
            {
                Logger.E("*** Cannot remove a game preset with mode " + Utilities.Utilities.String(preset.Mode) + ". ***");
            }
        }

        /// <summary>
        /// The stream versions below mirror the game transaction step for step, using
        /// `_stashedStreamPreset`, `_streamPresetSetting` and the stream EQ list.
        /// </summary>
        public void StartCustomEQStreamPresetCreationTransaction()
        {
            Logger.D("Starting custom stream preset creation transaction...");
            if (_stashedStreamPreset != null)
            {
                Logger.W("*** Replacing already stashed game preset. ***");
            }
            _stashedStreamPreset = this.StreamPreset;
        }

        /// <summary>
        /// As with the game preview, the passed preset loses its name and key in place, and the
        /// setting is applied without being stored or cached.
        /// </summary>
        public void PreviewCustomEQStreamPreset(AudioPreset preset)
        {
            Logger.D("Previewing custom stream preset...");
            if (_stashedStreamPreset == null)
            {
                Logger.W("*** Previewing a custom stream preset while not in a preview transaction... ***");
                return;
            }

            // Don't save this to the PhysicalDevice
            preset.Mode = AUDIO_PRESET_MODE.CUSTOM_EQ;
            preset.CustomEQ.Name = null;
            preset.CustomEQ.NameKey = 0;

            StreamPresetSetting previewSetting = new StreamPresetSetting(preset.CustomEQ);
            ApplySetting(previewSetting);
        }

        /// <summary>
        /// Commits through the `StreamPreset` setter when the EQ has a name, and otherwise applies
        /// the stash again. The stash is always cleared afterwards.
        /// </summary>
        public void CommitCustomEQStreamPresetCreationTransaction(AudioPreset preset)
        {
            Logger.D("Committing custom stream preset creation transaction...");
            if (_stashedStreamPreset == null)
            {
                Logger.E("*** Committing a custom stream preset while not in a preview transaction... ***");
            }
            else
            {
                if (preset.CustomEQ != null)
                {
                    if (!string.IsNullOrEmpty(preset.CustomEQ.Name))
                    {
                        this.StreamPreset = preset;
                    }
                    else
                    {
                        Logger.E("Preset custom EQ Name is null!");
                        this.StreamPreset = _stashedStreamPreset;
                    }
                }
                else
                {
                    Logger.E("Preset custom EQ is null!");
                    this.StreamPreset = _stashedStreamPreset;
                }
            }
            _stashedStreamPreset = null;
        }

        /// <summary>
        /// The cache is cleared before the stash is reapplied so the setter cannot skip it as
        /// unchanged.
        /// </summary>
        public void AbortCustomEQStreamPresetCreationTransaction()
        {
            Logger.D(string.Format("Aborting custom stream preset creation transaction with stashed preset: {0}", _stashedStreamPreset));
            if (_stashedStreamPreset == null)
            {
                Logger.E("*** Aborting a custom stream preset while not in a preview transaction. ***");
            }
            else
            {
                _streamPresetSetting = null;
                this.StreamPreset = _stashedStreamPreset;
            }
            _stashedStreamPreset = null;
        }

        /// <summary>
        /// Deletes only custom stream EQs, falling back to the default stream preset when the
        /// deleted one was active.
        /// </summary>
        public void RemoveCustomEQStreamPreset(AudioPreset preset)
        {
            Logger.D(string.Format("Removing custom stream preset: {0}", preset));
            if (preset == null)
            {
                return;
            }
            if (preset.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
            {
                DeleteStreamCustomEQ(preset.CustomEQ);
            }
            else
            {
                Logger.E("*** Cannot remove a stream preset with mode " + Utilities.Utilities.String(preset.Mode) + ". ***");
            }
        }

        /// <summary>
        /// Reads `LEDColor`, which may resolve to `DefaultLEDColor` and so throw when a subclass
        /// does not override it.
        /// </summary>
        public void StartLEDColorCreationTransaction()
        {
            Logger.D("Starting LED color creation transaction...");
            if (_stashedLEDColor != null)
            {
                Logger.W("*** Replacing already stashed LED Color. ***");
            }
            _stashedLEDColor = this.LEDColor;
        }

        /// <summary>
        /// Unlike the preset previews, the mode and type are left alone; only the name and key are
        /// cleared, in place on the caller's object.
        /// </summary>
        public void PreviewLEDColor(LEDColor color)
        {
            Logger.D("Previewing LED color...");
            if (_stashedLEDColor == null)
            {
                Logger.W("*** Previewing an LED Color while not in a preview transaction... ***");
                return;
            }

            // Don't save this to the PhysicalDevice
            color.Name = null;
            color.NameKey = 0;

            LEDColorSetting previewSetting = new LEDColorSetting(color);
            ApplySetting(previewSetting);
        }

        /// <summary>
        /// A named colour goes through the `LEDColor` setter, which matches it by key or stores it;
        /// an unnamed one brings back the stash.
        /// </summary>
        public void CommitLEDColorCreationTransaction(LEDColor color)
        {
            Logger.D("Committing LED color creation transaction...");
            if (_stashedLEDColor == null)
            {
                Logger.E("*** Committing a custom LED color while not in a preview transaction... ***");
            }
            else
            {
                if (!string.IsNullOrEmpty(color.Name))
                {
                    this.LEDColor = color;
                }
                else
                {
                    Logger.E("LED color Name is null!");
                    this.LEDColor = _stashedLEDColor;
                }
            }
            // The stash is cleared only when its type is not `DEFAULT`. A `DEFAULT` stash stays
            // set after a commit, so a later start logs a replacement warning and a later preview
            // still runs. Abort clears the stash unconditionally.
            if (_stashedLEDColor != null && _stashedLEDColor.Type != LED_COLOR_TYPE.DEFAULT)
            {
                _stashedLEDColor = null;
            }
        }

        public void AbortLEDColorCreationTransaction()
        {
            Logger.D(string.Format("Aborting LED color creation transaction with stashed color: {0}", _stashedLEDColor));
            if (_stashedLEDColor == null)
            {
                Logger.E("*** Aborting a custom LED color while not in a preview transaction. ***");
            }
            else
            {
                // Cleared so the `LEDColor` setter cannot treat the stash as unchanged and skip
                // reapplying it.
                _ledColorSetting = null;
                this.LEDColor = _stashedLEDColor;
            }
            _stashedLEDColor = null;
        }

        /// <summary>
        /// Null is logged and ignored in `DeleteLEDColor`. Only stored non-`DEFAULT` colours are
        /// removed.
        /// </summary>
        public void RemoveLEDColor(LEDColor color)
        {
            Logger.D(string.Format("Removing LED color: {0}", color));
            DeleteLEDColor(color);
        }

        /// <summary>
        /// Linear search that returns the first entry with the key, or null. With unique keys there
        /// is at most one match.
        /// </summary>
        protected CustomEQ SavedCustomEQ(List<CustomEQ> persistentEQs, byte nameKey)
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
        /// Entries with a null or empty name are left out, so unnamed stored EQs are not offered as
        /// presets.
        /// </summary>
        protected List<CustomEQ> AllSavedCustomEQs(List<CustomEQ> persistentEQs)
        {
            List<CustomEQ> customEQs = new List<CustomEQ>();
            foreach (CustomEQ eq in persistentEQs)
            {
                if (!string.IsNullOrEmpty(eq.Name))
                {
                    customEQs.Add(eq);
                }
            }
            return customEQs;
        }

        /// <summary>
        /// The name comparison uses C# string equality, so it is ordinal and case-sensitive: "Bass"
        /// and "bass" count as different names.
        /// </summary>
        public bool IsCustomEQNameValid(List<CustomEQ> persistentEQs, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            // This returns true only when no stored EQ already has this name. An empty or null name
            // gives false.
            CustomEQ match = persistentEQs.Find(eq => eq.Name == name);
            return match == null;
        }

        /// <summary>
        /// Requires a non-empty name. Gives the passed object a fresh key, adds that same object to
        /// the list and saves the whole state. Returns the saved object, or null after logging when
        /// the EQ or its name is missing.
        /// </summary>
        protected CustomEQ SaveNewCustomEQ(List<CustomEQ> persistentEQs, CustomEQ newEq)
        {
            if (newEq != null)
            {
                if (!string.IsNullOrEmpty(newEq.Name))
                {
                    byte newKey;
                    bool dupeKey;
                    do
                    {
                        // Draws keys until one is not used in the list. For example, with stored
                        // keys {0x10, 0x22}, a draw of 0x22 repeats the loop and a draw of 0x05
                        // ends it. The lower bound of 1 keeps 0 free for previews.
                        newKey = Utilities.Utilities.Random((byte)0x01, (byte)0xFF);
                        dupeKey = false;
                        foreach (CustomEQ eq in persistentEQs)
                        {
                            if (newKey == eq.NameKey)
                            {
                                dupeKey = true;
                                break;
                            }
                        }
                    }
                    while (dupeKey);

                    // The caller's object is modified, so a caller holding it sees the new key.
                    newEq.NameKey = newKey;

                    persistentEQs.Add(newEq);
                    PersistentState.Instance.Save();
                    return newEq;
                }
                Logger.E("Attempting to save custom game EQ with null name.");
            }
            else
            {
                Logger.E("Attempting to save null custom game EQ.");
            }
            return null;
        }

        /// <summary>
        /// Removes every entry whose `NameKey` matches the given EQ's key. Name and bands play no
        /// part in the match. The state is saved even when nothing matched.
        /// </summary>
        protected void DeleteCustomEQ(List<CustomEQ> persistentEQs, CustomEQ eq)
        {
            if (eq != null)
            {
                CustomEQ toRemove = persistentEQs.Find(x => x.NameKey == eq.NameKey);
                if (toRemove != null) {
                    // RemoveAll, not Remove, so every entry sharing the key goes, not only the
                    // first one found.
                    persistentEQs.RemoveAll(x => x.NameKey == toRemove.NameKey);
                }

                PersistentState.Instance.Save();
            }
            else
            {
                Logger.E("Attempting to delete null custom EQ.");
            }
        }

        /// <summary>
        /// The wrappers below bind the shared EQ helpers to the game list or the stream list in
        /// `PersistentState`.
        /// </summary>
        protected CustomEQ SavedGameCustomEQ(byte nameKey)
        {
            return SavedCustomEQ(PersistentState.Instance.ViperGameCustomEQs, nameKey);
        }

        protected List<CustomEQ> AllSavedGameCustomEQs()
        {
            return AllSavedCustomEQs(PersistentState.Instance.ViperGameCustomEQs);
        }

        public bool IsGameCustomEQNameValid(string name)
        {
            return IsCustomEQNameValid(PersistentState.Instance.ViperGameCustomEQs, name);
        }

        protected CustomEQ SaveNewGameCustomEQ(CustomEQ newEq)
        {
            return SaveNewCustomEQ(PersistentState.Instance.ViperGameCustomEQs, newEq);
        }

        protected void DeleteGameCustomEQ(CustomEQ eq)
        {
            // Read before deleting: afterwards the getter could no longer find the EQ and would
            // return the default, hiding whether the deleted EQ was the active one.
            AudioPreset appliedGamePreset = this.GamePreset;

            DeleteCustomEQ(PersistentState.Instance.ViperGameCustomEQs, eq);

            // Uses `CustomEQ.Equals` between the resolved stored EQ and the argument. A built-in
            // active preset has no `CustomEQ` and never matches.
            if (appliedGamePreset.CustomEQ != null && appliedGamePreset.CustomEQ.Equals(eq))
            {
                Logger.D("Applying default Game preset...");
                this.GamePreset = DefaultGamePreset;
            }
        }

        protected CustomEQ SavedStreamCustomEQ(byte nameKey)
        {
            return SavedCustomEQ(PersistentState.Instance.ViperStreamCustomEQs, nameKey);
        }

        protected List<CustomEQ> AllSavedStreamCustomEQs()
        {
            return AllSavedCustomEQs(PersistentState.Instance.ViperStreamCustomEQs);
        }

        public bool IsStreamCustomEQNameValid(string name)
        {
            return IsCustomEQNameValid(PersistentState.Instance.ViperStreamCustomEQs, name);
        }

        protected CustomEQ SaveNewStreamCustomEQ(CustomEQ newEq)
        {
            return SaveNewCustomEQ(PersistentState.Instance.ViperStreamCustomEQs, newEq);
        }

        protected void DeleteStreamCustomEQ(CustomEQ eq)
        {
            // Captured before deletion for the same reason as in `DeleteGameCustomEQ`.
            AudioPreset appliedStreamPreset = this.StreamPreset;

            DeleteCustomEQ(PersistentState.Instance.ViperStreamCustomEQs, eq);

            if (appliedStreamPreset.CustomEQ != null && appliedStreamPreset.CustomEQ.Equals(eq))
            {
                Logger.D("Applying default Stream preset...");
                this.StreamPreset = DefaultStreamPreset;
            }
        }

        /// <summary>
        /// Linear search of the stored colours by key; returns the first match or null.
        /// </summary>
        protected LEDColor SavedLEDColor(byte nameKey)
        {
            foreach (LEDColor color in PersistentState.Instance.ViperLEDColors)
            {
                if (color.NameKey == nameKey)
                {
                    return color;
                }
            }
            return null;
        }

        /// <summary>
        /// Keeps only colours with a non-empty name, unlike `AllLEDColors`.
        /// </summary>
        protected List<LEDColor> AllCustomLEDColors()
        {
            List<LEDColor> ledColors = new List<LEDColor>();
            foreach (LEDColor ledColor in PersistentState.Instance.ViperLEDColors)
            {
                if (!string.IsNullOrEmpty(ledColor.Name))
                {
                    ledColors.Add(ledColor);
                }
            }
            return ledColors;
        }

        /// <summary>
        /// Like `IsCustomEQNameValid`, but for stored colours. An empty name, or one already stored
        /// under the same case-sensitive name, is rejected.
        /// </summary>
        public bool IsLEDColorNameValid(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            List<LEDColor> ledColors = PersistentState.Instance.ViperLEDColors;
            foreach (LEDColor ledColor in ledColors)
            {
                if (ledColor.Name == name)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// `DEFAULT`-type colours come back as they are, without a key and without being stored.
        /// Other colours need a name, are given a fresh non-zero key in place, and are then added
        /// and saved. Missing input gives null.
        /// </summary>
        protected LEDColor SaveNewLEDColor(LEDColor newColor)
        {
            if (newColor != null)
            {
                if (newColor.Type == LED_COLOR_TYPE.DEFAULT)
                {
                    Logger.D("LED color type default.  Skipping NameKey creation.");
                    return newColor;
                }

                if (!string.IsNullOrEmpty(newColor.Name))
                {
                    byte newKey;
                    bool dupeKey;
                    do
                    {
                        // Same retry loop as `SaveNewCustomEQ`: keys are redrawn until none of the
                        // stored colours uses them.
                        newKey = Utilities.Utilities.Random((byte)0x01, (byte)0xFF);
                        dupeKey = false;
                        List<LEDColor> ledColors = PersistentState.Instance.ViperLEDColors;
                        foreach (LEDColor ledColor in ledColors)
                        {
                            if (newKey.Equals(ledColor.NameKey))
                            {
                                dupeKey = true;
                                break;
                            }
                        }
                    }
                    while (dupeKey);

                    newColor.NameKey = newKey;
                    PersistentState.Instance.ViperLEDColors.Add(newColor);
                    PersistentState.Instance.Save();
                    return newColor;
                }
                Logger.E("Attempting to save LED color with null name.");
            }
            else
            {
                Logger.E("Attempting to save null LED color.");
            }
            return null;
        }

        protected void DeleteLEDColor(LEDColor color)
        {
            if (color != null)
            {
                // Read before removal, since afterwards the getter would fall back to the default
                // and could no longer match the deleted colour.
                LEDColor currentColor = this.LEDColor;

                // A match requires a stored colour with the same key whose type is not `DEFAULT`.
                // A `DEFAULT` entry alone blocks removal.
                LEDColor matchingColor = PersistentState.Instance.ViperLEDColors.Find(
                    existingColor => color.NameKey == existingColor.NameKey && existingColor.Type != LED_COLOR_TYPE.DEFAULT);
                if (matchingColor != null)
                {
                    // Once a match exists, every entry with that key is removed, whatever its
                    // type.
                    PersistentState.Instance.ViperLEDColors.RemoveAll(
                        ledColor => ledColor.NameKey == color.NameKey);
                }

                PersistentState.Instance.Save();

                // Uses `LEDColor.Equals`. When the deleted colour was active, the default is
                // applied, which throws unless a subclass overrides `DefaultLEDColor`.
                if (currentColor != null && currentColor.Equals(color))
                {
                    Logger.D("Applying default LED color...");
                    this.LEDColor = DefaultLEDColor;
                }
            }
            else
            {
                Logger.E("Attempting to delete null LED color.");
            }
        }

        /// <summary>
        /// Loading is handed entirely to `LoadProductWorkflow`, run by `WorkflowManager`.
        /// </summary>
        protected override void Load(LoadProductWorkflowInput input)
        {
            WorkflowManager.Run(new LoadProductWorkflow(input));
        }

        protected override void ApplySetting(ApplySettingWorkflowInput input)
        {
            WorkflowManager.Run(new ApplySettingWorkflow(input));
        }

        /// <summary>
        /// Sends an MCU mode change through `ApplyMCUModeWorkflow`, so its success and failure
        /// reach the checks in `OnWorkflowFinished` and `OnWorkflowFailed`. Every other setting
        /// goes through the generic workflow. The queued-settings timer is restarted after either
        /// one.
        /// </summary>
        protected override void _ApplySetting(ProductSetting setting)
        {
            Logger.T(string.Format("_ApplySetting(): {0}", setting));
            if (setting is MCUModeSetting)
            {
                WorkflowManager.Run(new ApplyMCUModeWorkflow(new ApplyMCUModeWorkflowInput(this, setting as MCUModeSetting)));
            }
            else
            {
                WorkflowManager.Run(new ApplySettingWorkflow(new ApplySettingWorkflowInput(this, setting)));
            }
            RestartQueuedSettingsTimer();
        }

        protected override void OnSettingUpdated(ProductSetting setting, bool broadcast = false)
        {
            // The base runs first, then the setting is cached here by its runtime type. Setting
            // types with no case are only seen by the base.
            base.OnSettingUpdated(setting, broadcast);
            Logger.D(string.Format("Viper.OnSettingUpdated(): {0}", setting));
            switch (setting)
            {
                case MicMonitorLevelSetting micMonitorLevel:
                {
                    _micMonitorLevelSetting = micMonitorLevel;
                    // Every broadcasting case follows this shape: the field is updated whatever
                    // the flag, and the listener is told only when broadcast is true and a
                    // listener is set.
                    if (broadcast && SettingsListener != null)
                    {
                        SettingsListener.OnMicMonitorLevelChanged(micMonitorLevel.Level);
                    }
                    break;
                }
                case TonesLevelSetting tonesLevel:
                {
                    _tonesLevelSetting = tonesLevel;
                    if (broadcast && SettingsListener != null)
                    {
                        SettingsListener.OnTonesLevelChanged(tonesLevel.Level);
                    }
                    break;
                }
                case SHHEnabledSetting shhEnabled:
                {
                    _shhEnabledSetting = shhEnabled;
                    if (broadcast && SettingsListener != null)
                    {
                        SettingsListener.OnSHHEnabledChanged(shhEnabled.Enabled);
                    }
                    break;
                }
                case GameChatMixSetting gameChatMix:
                {
                    _gameChatMixSetting = gameChatMix;
                    if (broadcast && SettingsListener != null)
                    {
                        SettingsListener.OnGameChatMixChanged(gameChatMix.Mix);
                    }
                    break;
                }
                case VoicePromptsLevelSetting voicePromptsLevel:
                {
                    _voicePromptsLevelSetting = voicePromptsLevel;
                    if (broadcast && SettingsListener != null)
                    {
                        SettingsListener.OnVoicePromptsLevelChanged(voicePromptsLevel.Level);
                    }
                    break;
                }
                case ChatBoostEnabledSetting outputBoostEnabled:
                {
                    _chatBoostEnabledSetting = outputBoostEnabled;
                    if (broadcast && SettingsListener != null)
                    {
                        SettingsListener.OnChatBoostEnabledChanged(outputBoostEnabled.Enabled);
                    }
                    break;
                }
                case MicNoiseGateEnabledSetting micNoiseGateEnabled:
                {
                    _micNoiseGateEnabledSetting = micNoiseGateEnabled;
                    if (broadcast && SettingsListener != null)
                    {
                        SettingsListener.OnMicNoiseGateEnabledChanged(micNoiseGateEnabled.Enabled);
                    }
                    break;
                }
                case StreamOutGameLevelSetting streamOutGameLevel:
                {
                    _streamOutGameLevelSetting = streamOutGameLevel;
                    if (broadcast && SettingsListener != null)
                    {
                        SettingsListener.OnStreamOutGameLevelChanged(streamOutGameLevel.Level);
                    }
                    break;
                }
                case StreamOutMicLevelSetting streamOutMicLevel:
                {
                    _streamOutMicLevelSetting = streamOutMicLevel;
                    if (broadcast && SettingsListener != null)
                    {
                        SettingsListener.OnStreamOutMicLevelChanged(streamOutMicLevel.Level);
                    }
                    break;
                }
                // LED mode is cached without a listener call, even when broadcast is true.
                case LEDModeSetting ledMode:
                {
                    _ledModeSetting = ledMode;
                    break;
                }
                case LEDBrightnessSetting ledBrightness:
                {
                    _ledBrightnessSetting = ledBrightness;
                    if (broadcast && SettingsListener != null)
                    {
                        SettingsListener.OnLEDBrightnessChanged(ledBrightness.Brightness);
                    }
                    break;
                }
                case MCUModeSetting mcuMode:
                {
                    _mcuModeSetting = mcuMode;
                    if (broadcast && SettingsListener != null)
                    {
                        SettingsListener.OnMCUModeChanged(mcuMode.Mode);
                    }
                    break;
                }
                // Presets and the LED colour are cached with no listener calls. Their getters then
                // resolve custom entries from the stored lists by key.
                case GamePresetSetting gamePresetSetting:
                {
                    _gamePresetSetting = gamePresetSetting;
                    break;
                }
                case StreamPresetSetting streamPresetSetting:
                {
                    _streamPresetSetting = streamPresetSetting;
                    break;
                }
                case LEDColorSetting ledColor:
                {
                    _ledColorSetting = ledColor;
                    break;
                }
            }
        }

        /// <summary>
        /// Only logs MCU mode success; the cache already holds the requested mode from the setter.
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
        /// For a failed MCU mode workflow, the mode reported in its output is sent to
        /// `OnSettingUpdated` with broadcast on. The cache and the listener then show what the
        /// workflow reported rather than the requested mode. Other workflows are left to the base.
        /// </summary>
        protected override void OnWorkflowFailed(Workflow workflow, WorkflowTask failedTask, Error error)
        {
            base.OnWorkflowFailed(workflow, failedTask, error);

            try
            {
                switch (workflow)
                {
                    case ApplyMCUModeWorkflow mcuModeWorkflow:
                    {
                        Logger.E("*** Setting MCU mode failed! ***");
                        if (mcuModeWorkflow.Output != null)
                        {
                            // A direct cast: an output of another type throws
                            // `InvalidCastException`, which the catch below logs and reports.
                            ApplyMCUModeWorkflowOutput output = (ApplyMCUModeWorkflowOutput)mcuModeWorkflow.Output;
                            if (output != null)
                            {
                                MCUModeSetting mcuModeSetting = output.MCUModeSetting;
                                if (mcuModeSetting != null)
                                {
                                    // Broadcast is true here, so the listener hears of the mode
                                    // even though the change came from a failure.
                                    OnSettingUpdated(mcuModeSetting, true);
                                }
                                else
                                {
                                    Logger.E("ApplyMCUModeWorkflow.Output.MCUModeSetting is null.");
                                }
                            }
                            else
                            {
                                Logger.E("ApplyMCUModeWorkflow.Output is not an ApplyMCUModeWorkflowOutput.");
                            }
                        }
                        else
                        {
                            Logger.E("ApplyMCUModeWorkflow.Output is null.");
                        }
                        break;
                    }
                    // A null workflow does not match the typed case above, so it reaches this case
                    // and is only logged.
                    case null:
                    {
                        Logger.E("ViperProduct.OnWorkflowFailed() 'workflow' is null!");
                        break;
                    }
                    default:
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged and sent to the `IAnalyticsLogging` service resolved
                // from the locator, and is not thrown again.
                Logger.E(e.Message);
                RENNONORLocator.Instance.Resolve<IAnalyticsLogging>().SendLog(AnalyticsLogLevel.Error, string.Format("ViperProduct - {0}", e));
            }
        }

    }

}
