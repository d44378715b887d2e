/*
 * Models a headset product on top of Product. It caches each device setting in a private field,
 * exposes it as a property whose setter sends a new setting object through ApplySetting, and
 * forwards changes to optional listener interfaces. Confirmations, polls and workflow completions
 * all end in OnSettingUpdated, which stores the setting and notifies listeners only when asked to
 * broadcast. N-band equalizer state is kept per audio path (game, mic, Bluetooth) as an active
 * curve plus a dictionary of saved slots. A copy of the active curve is stashed after loads,
 * selects, saves and deletes, so a preview can be aborted back to it. The ApplySetting override
 * stops the poll timer, and finished reconnect and DIAG-apply workflows restart it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Timers;
using RENNONOR.Core.Hotkeys;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using RENNONOR.Core.Products.Halo.Listeners;
using RENNONOR.Core.Products.Halo.NBand;
using RENNONOR.Core.Products.Halo.Settings;
using RENNONOR.Core.Products.Halo.Settings.NBand;
using RENNONOR.Core.Products.Halo.Workflows;
using RENNONOR.Core.Products.Halo.Workflows.InputOutputs;
using RENNONOR.Core.Products.Halo.Workflows.InputOutputs.NBands;
using RENNONOR.Core.Products.Halo.Workflows.Update;
using RENNONOR.Core.Products.Listeners;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.InputOutputs.FWUpdate;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Storage;
using RENNONOR.Core.Utilities;
using MicMonitorLevelSetting = RENNONOR.Core.Products.Halo.Settings.MicMonitorLevelSetting;
using PollSettingsWorkflow = RENNONOR.Core.Products.Halo.Workflows.PollSettingsWorkflow;

namespace RENNONOR.Core.Products.Halo
{
    /// <summary>
    /// ALL device products SHALL inherit from this.
    /// </summary>
    public abstract class HaloProduct : Product
    {
        /// <summary>
        /// How many preset can be saved
        /// </summary>
        public int MAX_SAVED_PRESETS_COUNT = 10;
        
        /// <summary>
        /// Should be in sync with ChatMix. The device stores 251 as index of an unsaved game preset while Mic and Bluetooth are 249 and 250, respectively.
        /// </summary>
        public byte UNSAVED_GAME_INDX = 251;

        /// <summary>
        /// The constructor resolves the hotkey store and creates the N-band polling utility; the
        /// listener passed to the utility here is whatever the property holds at construction time.
        /// </summary>
        public HaloProduct()
        {
            Logger.T("");

            // Resolved from the locator when the product is constructed, so an IPersistentState
            // must already be registered before any product is created; every hotkey macro
            // property below reads and writes through this one instance.
            PersistentState   = RENNONORLocator.Instance.Resolve<IPersistentState>();

            //NBands
            _nBandPollingUtility = new NBandPollingUtility();
            // The polling utility starts with the current listener; later assignments are passed
            // on by the AdvancedEQSettingsListener setter.
            _nBandPollingUtility.AdvancedEQSettingsListener = AdvancedEQSettingsListener;
        }

        /// <summary>
        /// Each macro property passes straight through to the persistent state: the getter reads
        /// the stored hotkey as a key name plus its modifier list, and the setter writes the tuple
        /// back. Nothing is cached on the product, so two reads can differ if the store changes in
        /// between, and subclasses may override either accessor.
        /// </summary>
        public virtual Tuple<string, List<KeyModifiers>> ThreeDAudioMacro
        {
            get => PersistentState.Get3DAudioHotKey();
            set => PersistentState.StoreDAudioHotKey(value);
        }

        public virtual Tuple<string, List<KeyModifiers>> ChatBoostMacro
        {
            get => PersistentState.GetChatBoostHotKey();
            set => PersistentState.StoreChatBoostHotKey(value);
        }

        public virtual Tuple<string, List<KeyModifiers>> GameSpatializerMacro
        {
            get => PersistentState.GetGameSpetializerHotKey();
            set => PersistentState.StoreGameSpetializerHotKey(value);
        }

        public virtual Tuple<string, List<KeyModifiers>> MasterMuteMacro
        {
            get => PersistentState.GetMasterMuteHotKey();
            set => PersistentState.StoreMasterMuteHotKey(value);
        }

        public virtual Tuple<string, List<KeyModifiers>> MicMuteMacro
        {
            get => PersistentState.GetMicMuteHotKey();
            set => PersistentState.StoreMicMuteHotKey(value);
        }
        /// <summary>
        /// Like the other macros, this property keeps no state of its own; the key and modifier
        /// tuple goes to and comes from the persistent state unchanged.
        /// </summary>
        public virtual Tuple<string, List<KeyModifiers>> NoiseGateMacro
        {
            get => PersistentState.GetNoiseGateHotKey();
            set => PersistentState.StoreNoiseGateHotKey(value);
        }

        public virtual Tuple<string, List<KeyModifiers>> VariableMicMonitoringMacro
        {
            get => PersistentState.GetVariableMicMonitoringHotKey();
            set => PersistentState.StoreVariableMicMonitoringHotKey(value);
        }

        public virtual Tuple<string, List<KeyModifiers>> SHHMacro
        {
            get => PersistentState.GetSuperhumanHearingHotKey();
            set => PersistentState.StoreSuperhumanHearingHotKey(value);
        }

        public virtual Tuple<string, List<KeyModifiers>> ActiveNoiseCancellationMacro
        {
            get => PersistentState.GetActiveNoiseCancellationHotKey();
            set => PersistentState.StoreActiveNoiseCancellationHotKey(value);
        }

        /// <summary>
        /// Get actived advanced game preset
        /// </summary>
        public AdvancedEQ ActiveGameAdvancedEQ => ActiveAdvancedEQ(AUDIO_PATH.GAME);

        /// <summary>
        /// Get all advanced game presets saved int the headset
        /// </summary>
        public Dictionary<int, AdvancedEQ> AllSavedGameAdvancedEQs => AllSavedAdvancedEQs(AUDIO_PATH.GAME);

        /// <summary>
        /// Get actived advanced mic preset
        /// </summary>
        public AdvancedEQ ActiveMicAdvancedEQ => ActiveAdvancedEQ(AUDIO_PATH.MIC);

        /// <summary>
        /// Get all advanced mic presets saved int the headset
        /// </summary>
        public Dictionary<int, AdvancedEQ> AllSavedMicAdvancedEQs => AllSavedAdvancedEQs(AUDIO_PATH.MIC);

        /// <summary>
        /// Get actived advanced bluetooth preset
        /// </summary>
        public AdvancedEQ ActiveBluetoothAdvancedEQ => ActiveAdvancedEQ(AUDIO_PATH.BLUETOOTH);

        /// <summary>
        /// Get all advanced bluetooth presets saved int the headset
        /// </summary>
        public Dictionary<int, AdvancedEQ> AllSavedBluetoothAdvancedEQs => AllSavedAdvancedEQs(AUDIO_PATH.BLUETOOTH);
   
        /// <summary>
        /// Check if mic is a readonly preset
        /// </summary>
        public bool CheckIfMicIsReadOnlyPreset()
        {
            // Tests the byte under the enum: 0 through 3 and 5 through 14 count as read-only, so 4
            // and anything from 15 up give false; for example a value of 2 gives true, 4 gives
            // false and 20 gives false. MicBasicEQ reads the cached mic basic EQ setting directly,
            // so call this only after that setting has arrived.
            return ((byte)MicBasicEQ >= 0 && (byte)MicBasicEQ <= 3) || ((byte)MicBasicEQ >= 5 && (byte)MicBasicEQ <= 14);
        }

        /// <summary>
        /// Check if bluetooth is a readonly preset
        /// </summary>
        public bool CheckIfBluetoothIsReadOnlyPreset()
        {
            // Same ranges as the mic check, applied to the Bluetooth basic EQ: 0 to 3 and 5 to 14
            // are read-only, 4 and 15 up are not. The Bluetooth basic EQ setting must already be
            // cached, since the getter reads its field without a null check.
            return ((byte)BluetoothBasicEQ >= 0 && (byte)BluetoothBasicEQ <= 3) || ((byte)BluetoothBasicEQ >= 5 && (byte)BluetoothBasicEQ <= 14);
        }

        /// <summary>
        /// Check if game has unsaved preset
        /// </summary>
        public bool CheckIfGameHasUnsavedPreset()
        {
            // Nothing loaded yet means there is nothing to report, so false rather than a claim
            // that the preset is unsaved.
            if (_gameNBandEQPresetsSetting == null) return false;
            // A loaded setting with no active curve, or an active curve with a null or empty name,
            // counts as unsaved; OnNBandsSettingUpdated fills the name from the saved slots, so a
            // curve matching no slot ends up here as unsaved.
            if (_gameNBandEQPresetsSetting?.Active is null) return true;
            return string.IsNullOrEmpty(_gameNBandEQPresetsSetting?.Active?.Name);
        }

        /// <summary>
        /// Check if an index preset name is valid
        /// </summary>
        public bool CheckIfGameIndexIsValid(byte index)
        {
            // False until the game N-band cache has been filled by the first game setting.
            if (_gameNBandEQPresetsSetting == null) return false;

            if(_gameNBandEQPresetsSetting.Saved == null)
            {
                Logger.D("Saved presets for Game is null");
                return false;
            }

            // Compares each saved preset's own Index field, not the dictionary key, so a slot
            // whose Index was set to null by a delete no longer matches; a loop that finds no
            // match returns false.
            foreach (var savedPreset in _gameNBandEQPresetsSetting.Saved.Values)
            {
                if (savedPreset.Index == index)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Check if valid cache advanced preset
        /// </summary>
        public bool IsValidCacheAdvancedPreset(AUDIO_PATH audioPath)
        {
            // True only when the copy stashed by BeginAdvancedEQPreview for this path exists and
            // carries a non-empty name. BeginAdvancedEQPreview reports this result through
            // OnIsSaveAdvancedPresetEnable, and AbortAdvancedEQPreview uses it to choose between
            // reselecting a saved preset and restoring a raw curve.
            return !string.IsNullOrEmpty(GetCachedAdvancedEQ(audioPath)?.Name);
        }

        /// <summary>
        /// Get count of saved presets for an audio path
        /// </summary>
        public int GetSavedPresetsCount(AUDIO_PATH audioPath)
        {
            // Delegates to the cached setting of the path; an unloaded path and any path outside
            // the three handled here give 0.
            switch (audioPath)
            {
                case AUDIO_PATH.GAME:
                    {
                        return _gameNBandEQPresetsSetting != null ? _gameNBandEQPresetsSetting.GetSavedValidEQCount() : 0;
                    }
                case AUDIO_PATH.MIC:
                    {
                        return _micNBandEQPresetsSetting != null ? _micNBandEQPresetsSetting.GetSavedValidEQCount() : 0;
                    }
                case AUDIO_PATH.BLUETOOTH:
                    {
                        return _bluetoothNBandEQPresetsSetting != null ? _bluetoothNBandEQPresetsSetting.GetSavedValidEQCount() : 0;
                    }
            }
            return 0;
        }

        /// <summary>
        /// Get an advanced preset from indexPadding and name
        /// </summary>
        public AdvancedEQ GetAdvancedPreset(AUDIO_PATH audioPath, byte index, string presetName)
        {
            // Matches on IndexPadding rather than Index, and only among presets with a non-empty
            // name, since AllSavedAdvancedEQs drops the unnamed ones. With no match,
            // FirstOrDefault yields a default KeyValuePair whose Value is null, so the caller
            // receives null instead of an exception.
            return AllSavedAdvancedEQs(audioPath).FirstOrDefault(preset => preset.Value.IndexPadding == index && preset.Value.Name == presetName).Value;
        }

        /// <summary>
        /// Get cached advanced EQ
        /// </summary>
        public AdvancedEQ GetCachedAdvancedEQ(AUDIO_PATH path)
        {
            // Returns the stash taken by BeginAdvancedEQPreview, not the live active curve; during
            // a preview the two differ. Null for an unknown path, or when the active curve was
            // null when the stash was last taken.
            switch (path)
            {
                case AUDIO_PATH.GAME: return _stashedPreviewSessionGameEqualizer;
                case AUDIO_PATH.MIC: return _stashedPreviewSessionMicEqualizer;
                case AUDIO_PATH.BLUETOOTH: return _stashedPreviewSessionBluetoothEqualizer;
            }
            return null;
        }

        /// <summary>
        /// Check if name is repeated
        /// </summary>
        public bool CheckIfPresetNameIsRepeated(string presetName, AUDIO_PATH audioPath)
        {
            // An unloaded path returns false, so a name is never reported as repeated before that
            // path's presets have arrived.
            switch (audioPath)
            {
                case AUDIO_PATH.GAME:
                    {
                        return _gameNBandEQPresetsSetting != null ? _gameNBandEQPresetsSetting.IsNameRepeated(presetName) : false;
                    }
                case AUDIO_PATH.MIC:
                    {
                        return _micNBandEQPresetsSetting != null ? _micNBandEQPresetsSetting.IsNameRepeated(presetName) : false;
                    }
                case AUDIO_PATH.BLUETOOTH:
                    {
                        return _bluetoothNBandEQPresetsSetting != null ? _bluetoothNBandEQPresetsSetting.IsNameRepeated(presetName) : false;
                    }
            }
            return false;
        }

        /// <summary>
        /// Actived advanced game preset
        /// </summary>
        public void SetActiveAdvancedGamePreset(AdvancedEQ gameEQ)
        {
            // Selecting a saved game preset: nothing is sent when it already is the active object;
            // otherwise a select request is applied. The select response later reaches
            // ApplySetGameNBandSetting, which uses gameEQ.Index.Value, so the preset passed in
            // must carry a slot index.
            Logger.D($"{gameEQ}");

            if(_gameNBandEQPresetsSetting == null) return;
            // With no operator overload on AdvancedEQ this is a reference comparison, so passing
            // the very object held as Active sends nothing, while an equal copy is still sent.
            if (gameEQ != _gameNBandEQPresetsSetting.Active)
            {
                // The request carries only Active with APPLY_SELECT origin; Saved is left empty on
                // it. When the response comes back through OnNBandsSettingUpdated it is not
                // PADDING or POLL, so it goes to the select branch of
                // UpdateNBandCacheAndBroadcastForSettingResponce.
                var newSetting = new GameNBandEQSetting();
                newSetting.EQOrigin = NBandEQSetting.EQ_ORIGIN.APPLY_SELECT;
                newSetting.NeedsVerification = false;
                newSetting.Active = gameEQ;
                ApplySetting(newSetting);
            }
            else
            {
                Logger.D("Active and selected game are the same.");
            }
        }

        /// <summary>
        /// Get actived advanced preset by an audio path
        /// </summary>
        private AdvancedEQ ActiveAdvancedEQ(AUDIO_PATH path)
        {
            Logger.D("");

            // Reads Active straight from the cached per-path setting. During a preview the cache
            // holds the previewed curve, so this returns the preview and not the stashed curve.
            var setting = CachedNBandSetting(path);
            if (setting != null) return setting.Active;
            
            Logger.D($"Active NBandEQ for {path} is empty!");
            return null;
        }

        /// <summary>
        /// Get all advanced presets saved on the headset by an audio path
        /// </summary>
        private Dictionary<int, AdvancedEQ> AllSavedAdvancedEQs(AUDIO_PATH path)
        {
            // Builds a new dictionary on each call, keeping the original slot keys but leaving out
            // presets with a null or empty name. Empty slots and slots cleared by a delete are
            // hidden this way. A path with no cache, or a cache with no saved map, yields an empty
            // dictionary rather than null.
            var gameSetting = CachedNBandSetting(path);

            var dict = new Dictionary<int, AdvancedEQ>();

            if (gameSetting == null || gameSetting.Saved == null) return dict;

            foreach (var pair in gameSetting.Saved)
            {
                if(!string.IsNullOrEmpty(pair.Value.Name)) dict.Add(pair.Key, pair.Value);
            }

            return dict;
        }

        /// <summary>
        /// Get the first free store index for an audio path
        /// </summary>
        private int? NBandNextAvailableStoreIndex(AUDIO_PATH path)
        {
            // Walks keys 0 to Count - 1 and returns the first slot whose preset is null or
            // unnamed; for example with slots 0 and 1 named and slot 2 empty it returns 2. Null
            // means every slot is taken. The path's cache and its Saved map must be loaded, and
            // the keys must run from 0 without gaps because each i is used as a key.
            var setting = CachedNBandSetting(path);

            for (int i = 0; i < setting.Saved.Count; i++)
            {
                var preset = setting.Saved[i];
                if (preset == null) return i;
                if (string.IsNullOrEmpty(preset.Name)) return i;
            }

            return null;
        }

        /// <summary>
        /// Per-path caches of the headset's N-band state, each holding the active curve and the
        /// saved-slot dictionary. They stay null until the first N-band setting for that path
        /// reaches OnNBandsSettingUpdated, and from then on the same object is kept and updated in
        /// place by later loads.
        /// </summary>
        private GameNBandEQSetting _gameNBandEQPresetsSetting;
        private MicNBandEQSetting _micNBandEQPresetsSetting;
        private BluetoothNBandEQSetting _bluetoothNBandEQPresetsSetting;

        /// <summary>
        /// Copies of each path's active curve, taken by BeginAdvancedEQPreview after loads,
        /// selects, saves and deletes. Name and Index are copied onto them explicitly.
        /// AbortAdvancedEQPreview sends them back to the device, and IsValidCacheAdvancedPreset
        /// checks whether they carry a name.
        /// </summary>
        private AdvancedEQ _stashedPreviewSessionGameEqualizer;
        private AdvancedEQ _stashedPreviewSessionMicEqualizer;
        private AdvancedEQ _stashedPreviewSessionBluetoothEqualizer;


        /// <summary>
        /// Pairs a fresh, empty setting object of the right subtype for the path with the currently
        /// cached setting, which may still be null. Callers fill the first item in as a new request
        /// and read or check the second as current state.
        /// </summary>
        private Tuple<NBandEQSetting, NBandEQSetting> NBandNewSettingActiveSettingPair(AUDIO_PATH path)
        {
            NBandEQSetting newSetting = null, activeSetting = null;
            switch (path)
            {
                case AUDIO_PATH.GAME:
                    newSetting    = new GameNBandEQSetting();
                    activeSetting = _gameNBandEQPresetsSetting;
                    break;
                case AUDIO_PATH.MIC:
                    newSetting    = new MicNBandEQSetting();
                    activeSetting = _micNBandEQPresetsSetting;
                    break;
                case AUDIO_PATH.BLUETOOTH:
                    newSetting    = new BluetoothNBandEQSetting();
                    activeSetting = _bluetoothNBandEQPresetsSetting;
                    break;
                default:
                    Logger.I($"Unsupported audio path: {_stashedPreviewSessionGameEqualizer.Path}");
                    return null;
            }
            return new Tuple<NBandEQSetting, NBandEQSetting>(newSetting, activeSetting);
        }
        /// <summary>
        /// BeginAdvancedEQPreview
        /// </summary>
        private void BeginAdvancedEQPreview(AUDIO_PATH path)
        {
            // Snapshots the current active curve of one path so a later abort can return to it,
            // then tells the advanced listener whether saving should be enabled for that path.
            switch (path)
            {
                case AUDIO_PATH.GAME:
                    {
                        // A missing active curve clears the stash, so a later abort finds nothing
                        // and sends nothing.
                        if (ActiveGameAdvancedEQ == null)
                        {
                            _stashedPreviewSessionGameEqualizer = null;
                            break;
                        }
                        // MakeCopy detaches the stash from the live Active object, so preview
                        // writes to the cache do not reach it; name and slot index are then set on
                        // the copy from the active curve.
                        _stashedPreviewSessionGameEqualizer = ActiveGameAdvancedEQ.MakeCopy();
                        _stashedPreviewSessionGameEqualizer.Name = ActiveGameAdvancedEQ.Name;
                        _stashedPreviewSessionGameEqualizer.Index = ActiveGameAdvancedEQ.Index;
                        break;
                    }
                case AUDIO_PATH.MIC:
                    {
                        if (ActiveMicAdvancedEQ == null)
                        {
                            _stashedPreviewSessionMicEqualizer = null;
                            break;
                        }
                        _stashedPreviewSessionMicEqualizer = ActiveMicAdvancedEQ.MakeCopy();
                        _stashedPreviewSessionMicEqualizer.Name = ActiveMicAdvancedEQ.Name;
                        _stashedPreviewSessionMicEqualizer.Index = ActiveMicAdvancedEQ.Index;
                        break;
                    }
                case AUDIO_PATH.BLUETOOTH:
                    {
                        if (ActiveBluetoothAdvancedEQ == null)
                        {
                            _stashedPreviewSessionBluetoothEqualizer = null;
                            break;
                        }
                        _stashedPreviewSessionBluetoothEqualizer = ActiveBluetoothAdvancedEQ.MakeCopy();
                        _stashedPreviewSessionBluetoothEqualizer.Name = ActiveBluetoothAdvancedEQ.Name;
                        _stashedPreviewSessionBluetoothEqualizer.Index = ActiveBluetoothAdvancedEQ.Index;
                        break;
                    }
                default:
                    {
                        Logger.I($"Unsupported audio path: {path}");
                        break;
                    }
            }
            // Fires after every call, including an unsupported path; there the stash lookup
            // returns null, so the listener receives false.
            AdvancedEQSettingsListener?.OnIsSaveAdvancedPresetEnable(IsValidCacheAdvancedPreset(path), path);
        }

        /// <summary>
        /// AbortAdvancedEQPreview
        /// </summary>
        public void AbortAdvancedEQPreview(AUDIO_PATH path)
        {
            Logger.D($"Start abort advanced EQ preview for the path: {path}");
            // Only the fresh setting object of the pair is used here; the cached half is not
            // consulted.
            var setting = NBandNewSettingActiveSettingPair(path)?.Item1;

            if (setting != null)
            {
                // Aborting re-selects the saved preset stashed when the preview began, or writes back
                // the stashed curve of an unsaved or basic one (its slot holds nothing to select),
                // with verification so the device confirms the restore.
                setting.EQOrigin = IsValidCacheAdvancedPreset(path) ? NBandEQSetting.EQ_ORIGIN.APPLY_SELECT : NBandEQSetting.EQ_ORIGIN.APPLY_RESTORE;
                setting.Active = GetCachedAdvancedEQ(path);

                // With no stash, for example because the active curve was null at the last
                // BeginAdvancedEQPreview, nothing is sent and the device keeps the curve the
                // preview left on it.
                if (setting.Active != null)
                {
                    setting.NeedsVerification = true;
                    ApplySetting(setting);
                    Logger.D($"Abort advanced EQ preview for the path: {path} success!!!");
                }
                else
                {
                    Logger.D($"Active NBandEQ for {path} is empty on the abort process!");
                }
            }
            else
            {
                Logger.D($"NBandEQ for {path} is empty on the abort process!");
            }
        }

        /// <summary>
        /// PreviewAdvancedEQ
        /// </summary>
        public void PreviewAdvancedEQ(NBands bandIndx, AdvancedEQ eq)
        {
            // Sends a single band change of a curve being edited. When the device responds,
            // UpdateNBandCacheAndBroadcastForSettingResponce merges that one band into the cached
            // active curve and marks the result unsaved.
            Logger.D("");

            // eq must be non-null and on one of the three paths, because the pair returned here is
            // used without a check.
            var nBandSettingPair = NBandNewSettingActiveSettingPair(eq.Path);
            var   newSetting = nBandSettingPair.Item1;
            var activeSetting = nBandSettingPair.Item2;

            if (activeSetting != null)
            {
                // Nothing is sent when the edited curve equals the active one, which drops
                // repeated calls with an unchanged curve.
                if (newSetting != null && NBandEQSetting.ArePresetsNotEquals(eq, activeSetting.Active))
                {
                    newSetting.EQOrigin = NBandEQSetting.EQ_ORIGIN.APPLY_PREVIEW;
                    newSetting.Active = eq;
                    // FirstDifferentBand, given bandIndx, yields the band and value to send; a
                    // null result sends nothing. Active is eq itself, so ClearBandValuesExcept
                    // also clears every other band on the caller's object, and the request carries
                    // only that one band.
                    var pair = eq.FirstDifferentBand(bandIndx);
                    if (pair == null) return;
                    newSetting.Active.ClearBandValuesExcept(pair.Item1);
                    ApplySetting(newSetting);
                }
                else
                {
                    Logger.D($"PreviewEQ:\n{eq}\nare equals\n{activeSetting.Active}");
                }
            }
            else
            {
                Logger.E("cachedSetting is null.");
            }
        }

        /// <summary>
        /// SaveAdvancedEQ
        /// </summary>
        public void SaveAdvancedEQ(AdvancedEQ eq)
        {
            // Only a null name is rejected here; an empty name passes. Every band must hold a
            // value, since the whole curve is stored in a slot.
            if(eq.Name == null)
            {
                Logger.E("Save EQ name is null.");
                return;
            }
            if (!eq.AllBandsHaveValues())
            {
                Logger.E("Save EQ not all bands have values.");
                return;
            }
                
            var settingPair = NBandNewSettingActiveSettingPair(eq.Path);
            var   newSetting = settingPair.Item1;
            var activeSetting = settingPair.Item2;

            if (newSetting == null)
            {
                Logger.E("newSetting is null.");
                return;
            }
            if (activeSetting == null)
            {
                Logger.E("activeSetting is null.");
                return;
            }

            // The request shares the cached saved dictionary object rather than a copy, so the
            // slot written later by ApplySet...NBandSetting lands in that same dictionary.
            newSetting.Saved = activeSetting?.Saved;
            newSetting.EQOrigin = NBandEQSetting.EQ_ORIGIN.APPLY_SAVE;
            newSetting.Active = eq;

            // A preset without an index is new and takes the first free slot; for example with
            // slots 0 to 2 named it gets index 3. The index is written onto eq itself, since
            // Active is that object. With no free slot the index stays null and the request is
            // still sent.
            if (eq.Index == null)
            {
                var newIndex = NBandNextAvailableStoreIndex(eq.Path);
                Logger.D($"Adding new index {newIndex} for AudioPath {eq.Path}");
                newSetting.Active.Index = newIndex is null ? null : (byte)newIndex;
            }
            else
            {
                Logger.D($"Modifying index {eq.Index.Value} for AudioPath {eq.Path}");
            }

            newSetting.NeedsVerification = false;
            // When the save is confirmed, the APPLY_SAVE branch of
            // UpdateNBandCacheAndBroadcastForSettingResponce stores it in its slot and resends it
            // as a verified APPLY_SELECT, so a successful save also makes the preset active.
            ApplySetting(newSetting);
        }

        /// <summary>
        /// DeleteAdvancedEQ
        /// </summary>
        public void DeleteAdvancedEQ(AdvancedEQ eq)
        {
            // A delete needs the slot index and a non-empty name of a saved preset, plus a
            // complete curve. The cache is not touched here; the slot is cleared only when the
            // delete response reaches UpdateNBandCacheAndBroadcastForSettingResponce.
            if (eq.Index == null)
            {
                Logger.E("Save EQ index is null.");
                return;
            }

            if(string.IsNullOrEmpty(eq.Name))
            {
                Logger.E("Save EQ name is null");
                return;
            }

            if (eq.AllBandsHaveValues())
            {
                // Only the fresh setting of the pair is used, and the cached setting is not
                // checked before sending, so the path must be one of the three.
                var newSetting = NBandNewSettingActiveSettingPair(eq.Path).Item1;
                if (newSetting != null)
                {
                    newSetting.EQOrigin = NBandEQSetting.EQ_ORIGIN.APPLY_DELETE;
                    newSetting.Active = eq;
                    newSetting.NeedsVerification = false;
                    ApplySetting(newSetting);
                }
            }
            else
            {
                Logger.E("Save EQ not all bands have values.");
            }
        }

        /// <summary>
        /// CachedNBandSetting
        /// </summary>
        private NBandEQSetting CachedNBandSetting(AUDIO_PATH path)
        {
            // Maps an audio path to its cache field; null for an unknown path or a path not loaded
            // yet. ActiveAdvancedEQ, AllSavedAdvancedEQs, NBandNextAvailableStoreIndex and the
            // preview and restore branches of the response handler go through here.
            switch (path)
            {
                case AUDIO_PATH.GAME: return _gameNBandEQPresetsSetting;
                case AUDIO_PATH.MIC: return _micNBandEQPresetsSetting;
                case AUDIO_PATH.BLUETOOTH: return _bluetoothNBandEQPresetsSetting;
            }
            return null;
        }

        /// <summary>
        /// ApplySetGameNBandSetting
        /// </summary>
        private void ApplySetGameNBandSetting(NBandEQSetting newSetting, bool broadcast)
        {
            // Makes the confirmed preset both the active curve and the content of its slot, keyed
            // by Active.Index. Index.Value throws InvalidOperationException on a null index, so
            // save and select requests must carry one. The restash afterwards makes this preset
            // the point an abort returns to.
            _gameNBandEQPresetsSetting.Active = newSetting.Active;
            _gameNBandEQPresetsSetting.Saved[newSetting.Active.Index.Value] = newSetting.Active;
            BeginAdvancedEQPreview(AUDIO_PATH.GAME);
            
            if (broadcast)
            {
                // Game listeners are told this preset is saved (false) and receive the whole saved
                // dictionary, only when broadcast is requested.
                AdvancedEQSettingsListener?.OnActiveGameAdvancedEQChanged(_gameNBandEQPresetsSetting.Active, false);
                AdvancedEQSettingsListener?.OnAllSavedGameAdvancedEQsChanged(_gameNBandEQPresetsSetting.Saved);
            }
        }

        /// <summary>
        /// ApplySetMicNBandSetting
        /// </summary>
        private void ApplySetMicNBandSetting(NBandEQSetting newSetting, bool broadcast)
        {
            // Same steps as the game version for the mic cache: store as active, write its slot,
            // restash, then broadcast active and saved lists if asked.
            _micNBandEQPresetsSetting.Active = newSetting.Active;
            _micNBandEQPresetsSetting.Saved[newSetting.Active.Index.Value] = newSetting.Active;
            BeginAdvancedEQPreview(AUDIO_PATH.MIC);
            
            if (broadcast)
            {
                AdvancedEQSettingsListener?.OnActiveMicAdvancedEQChanged(_micNBandEQPresetsSetting.Active, false);
                AdvancedEQSettingsListener?.OnAllSavedMicAdvancedEQsChanged(_micNBandEQPresetsSetting.Saved);
            }
        }

        /// <summary>
        /// ApplySetBTNBandSetting
        /// </summary>
        private void ApplySetBTNBandSetting(NBandEQSetting newSetting, bool broadcast)
        {
            // Same steps for the Bluetooth cache; the slot is taken from Active.Index, which must
            // be set.
            _bluetoothNBandEQPresetsSetting.Active = newSetting.Active;
            _bluetoothNBandEQPresetsSetting.Saved[newSetting.Active.Index.Value] = newSetting.Active;
            BeginAdvancedEQPreview(AUDIO_PATH.BLUETOOTH);
            
            if (broadcast)
            {
                AdvancedEQSettingsListener?.OnActiveBluetoothAdvancedEQChanged(_bluetoothNBandEQPresetsSetting.Active, false);
                AdvancedEQSettingsListener?.OnAllSavedBluetoothAdvancedEQsChanged(_bluetoothNBandEQPresetsSetting.Saved);
            }
        }

        /// <summary>
        /// Created in the constructor and kept in step with AdvancedEQSettingsListener by that
        /// property's setter; no other member of this class uses it.
        /// </summary>
        private readonly NBandPollingUtility _nBandPollingUtility;

        /// <summary>
        /// OnNBandsSettingUpdated
        /// </summary>
        protected virtual void OnNBandsSettingUpdated(ProductSetting setting, bool broadcast = false)
        {
            // Entry point for every N-band setting. The first setting for a path, and any marked
            // PADDING (for game also POLL), loads device data into the cache. Anything else is
            // taken as the response to an apply request and handed to
            // UpdateNBandCacheAndBroadcastForSettingResponce.
            switch (setting)
            {
                case GameNBandEQSetting s:
                    {
                        if (_gameNBandEQPresetsSetting == null || s.EQOrigin == NBandEQSetting.EQ_ORIGIN.PADDING || s.EQOrigin == NBandEQSetting.EQ_ORIGIN.POLL)
                        {
                            // The first game setting becomes the cache object itself; later loads
                            // copy Saved and Active into that same instance, so references to the
                            // cache stay valid.
                            if (_gameNBandEQPresetsSetting == null) _gameNBandEQPresetsSetting = s;

                            if (s.Saved != null) _gameNBandEQPresetsSetting.Saved = s.Saved;

                            if (s.Active != null)
                            {
                                _gameNBandEQPresetsSetting.Active = s.Active;

                                // Name and slot come from GetActivePresetName's (index, name)
                                // pair. For game, a null index is replaced by UNSAVED_GAME_INDX,
                                // so a curve that matches no saved slot is stored with index 251.
                                var activePreset                   = _gameNBandEQPresetsSetting.GetActivePresetName();
                                _gameNBandEQPresetsSetting.Active.Name  = activePreset.Item2;
                                _gameNBandEQPresetsSetting.Active.Index = activePreset.Item1 ?? UNSAVED_GAME_INDX;
                            }

                            if (broadcast && AdvancedEQSettingsListener != null)
                            {
                                // The unsaved flag is derived from that substituted index. This
                                // reads the cached Active, so a broadcast load expects an active
                                // curve from this setting or an earlier one. Listeners get the
                                // incoming setting's Active and Saved objects.
                                AdvancedEQSettingsListener.OnActiveGameAdvancedEQChanged(s.Active, _gameNBandEQPresetsSetting.Active.Index == UNSAVED_GAME_INDX);
                                AdvancedEQSettingsListener.OnAllSavedGameAdvancedEQsChanged(s.Saved);
                            }
                            
                            // Restashing after each load makes the freshly loaded curve the point
                            // an abort returns to, and refreshes the save-enable state.
                            BeginAdvancedEQPreview(AUDIO_PATH.GAME);
                        }
                        else
                        {
                            UpdateNBandCacheAndBroadcastForSettingResponce(AUDIO_PATH.GAME, s, true);
                        }
                        break;
                    }
                case MicNBandEQSetting s:
                    {
                        // Mic and Bluetooth take the load path only on first arrival or PADDING; a
                        // POLL-origin setting for them goes to the response handler, which has no
                        // POLL branch and leaves the cache as it is.
                        if (_micNBandEQPresetsSetting == null || s.EQOrigin == NBandEQSetting.EQ_ORIGIN.PADDING)
                        {
                            if (_micNBandEQPresetsSetting == null) _micNBandEQPresetsSetting = s;

                            if (s.Saved != null) _micNBandEQPresetsSetting.Saved = s.Saved;

                            if (s.Active != null)
                            {
                                _micNBandEQPresetsSetting.Active = s.Active;

                                var activePreset                  = _micNBandEQPresetsSetting.GetActivePresetName();
                                _micNBandEQPresetsSetting.Active.Name  = activePreset.Item2;
                                // Unlike game, a mic curve that matches no saved slot keeps a null
                                // index instead of a substitute value.
                                _micNBandEQPresetsSetting.Active.Index = activePreset.Item1;
                            }

                            if (broadcast && AdvancedEQSettingsListener != null)
                            {
                                AdvancedEQSettingsListener.OnActiveMicAdvancedEQChanged(s.Active, false);
                                AdvancedEQSettingsListener.OnAllSavedMicAdvancedEQsChanged(s.Saved);
                            }
                            
                            BeginAdvancedEQPreview(AUDIO_PATH.MIC);
                        }
                        else
                        {
                            UpdateNBandCacheAndBroadcastForSettingResponce(AUDIO_PATH.MIC, s, true);
                        }
                        break;
                    }
                case BluetoothNBandEQSetting s:
                    {
                        if (_bluetoothNBandEQPresetsSetting == null || s.EQOrigin == NBandEQSetting.EQ_ORIGIN.PADDING)
                        {
                            if (_bluetoothNBandEQPresetsSetting == null) _bluetoothNBandEQPresetsSetting = s;

                            if (s.Saved != null) _bluetoothNBandEQPresetsSetting.Saved = s.Saved;

                            if (s.Active != null)
                            {
                                _bluetoothNBandEQPresetsSetting.Active = s.Active;

                                var activePreset                     = _bluetoothNBandEQPresetsSetting.GetActivePresetName();
                                _bluetoothNBandEQPresetsSetting.Active.Name  = activePreset.Item2;
                                // Bluetooth also keeps a null index for an unmatched curve, as mic
                                // does.
                                _bluetoothNBandEQPresetsSetting.Active.Index = activePreset.Item1;
                            }

                            if (broadcast && AdvancedEQSettingsListener != null)
                            {
                                AdvancedEQSettingsListener.OnActiveBluetoothAdvancedEQChanged(s.Active, false);
                                AdvancedEQSettingsListener.OnAllSavedBluetoothAdvancedEQsChanged(s.Saved);
                            }
                            
                            BeginAdvancedEQPreview(AUDIO_PATH.BLUETOOTH);
                        }
                        else
                        {
                            UpdateNBandCacheAndBroadcastForSettingResponce(AUDIO_PATH.BLUETOOTH, s, true);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// UpdateNBandCacheAndBroadcastForSettingResponce
        /// </summary>
        private void UpdateNBandCacheAndBroadcastForSettingResponce(AUDIO_PATH path, NBandEQSetting newSetting, bool broadcast)
        {
            // Applies a device response to the cache by origin. Preview merges one band into the
            // active curve and marks it unsaved. Restore replaces Active. Delete clears the slot.
            // Save and select write the preset into Active and its slot. APPLY_ and READBACK_
            // share handling for preview, restore and delete, while save and select come only as
            // APPLY_.
            NBandEQSetting targetSetting = null;
            switch (newSetting.EQOrigin)
            {
                case NBandEQSetting.EQ_ORIGIN.APPLY_PREVIEW:
                case NBandEQSetting.EQ_ORIGIN.READBACK_PREVIEW:
                    {
                        // FirstValidBand gives the single band the preview request carried, as
                        // (band, value).
                        var preview = newSetting.Active.FirstValidBand();
                        // An unverified response with a band is merged: for example, if band 3
                        // came back with value 60, the cached curve is copied, band 3 is set to 60
                        // on the copy, and the copy becomes Active while the other bands keep
                        // their cached values. A verified response, or one with no valid band,
                        // supplies its own curve as is.
                        if (preview != null && !newSetting.NeedsVerification)
                        {
                            targetSetting = CachedNBandSetting(path);
                            var active = targetSetting.Active.MakeCopy();
                            active.SetBandValue(preview.Item1, preview.Item2);
                            targetSetting.Active = active;
                        }
                        else
                        {
                            targetSetting = newSetting;
                        }

                        // A previewed curve loses its slot index so it no longer counts as a saved
                        // preset, and listeners are told it is unsaved (true).
                        switch (path)
                        {
                            case AUDIO_PATH.GAME:
                                targetSetting.Active.Index = null;
                                _gameNBandEQPresetsSetting.Active = targetSetting.Active;

                                if (broadcast) AdvancedEQSettingsListener?.OnActiveGameAdvancedEQChanged(_gameNBandEQPresetsSetting.Active, true);
                                break;
                            
                            case AUDIO_PATH.MIC:
                                targetSetting.Active.Index = null;
                                // For mic and Bluetooth the cached basic EQ is also marked UNSAVED
                                // directly in its field, without sending anything, since the
                                // MicBasicEQ and BluetoothBasicEQ setters refuse UNSAVED. The
                                // basic EQ setting must already be cached here.
                                _micBasicEQSetting.EQ         = MIC_BASIC_EQ.UNSAVED;
                                _micNBandEQPresetsSetting.Active = targetSetting.Active;

                                if (broadcast) AdvancedEQSettingsListener?.OnActiveMicAdvancedEQChanged(_micNBandEQPresetsSetting.Active, true);
                                break;
                            
                            case AUDIO_PATH.BLUETOOTH:
                                targetSetting.Active.Index = null;
                                _bluetoothBasicEQSetting.EQ         = BLUETOOTH_BASIC_EQ.UNSAVED;
                                _bluetoothNBandEQPresetsSetting.Active = targetSetting.Active;

                                if (broadcast) AdvancedEQSettingsListener?.OnActiveBluetoothAdvancedEQChanged(_bluetoothNBandEQPresetsSetting.Active, true);
                                break;
                        }

                        break;
                    }

                case NBandEQSetting.EQ_ORIGIN.APPLY_RESTORE:
                case NBandEQSetting.EQ_ORIGIN.READBACK_RESTORE:
                    {
                        // The response's curve becomes Active with its name and index as sent. No
                        // restash happens, so the stash from before the preview stays as it was.
                        targetSetting = CachedNBandSetting(path);
                        targetSetting.Active = newSetting.Active;

                        if (broadcast && AdvancedEQSettingsListener != null)
                        {
                            switch (path)
                            {
                                case AUDIO_PATH.GAME:
                                    // Restored curves are reported as saved (false) to the
                                    // listener of the matching path.
                                    AdvancedEQSettingsListener.OnActiveGameAdvancedEQChanged(newSetting.Active, false);
                                    break;
                                case AUDIO_PATH.MIC:
                                    AdvancedEQSettingsListener.OnActiveMicAdvancedEQChanged(newSetting.Active, false);
                                    break;
                                case AUDIO_PATH.BLUETOOTH:
                                    AdvancedEQSettingsListener.OnActiveBluetoothAdvancedEQChanged(newSetting.Active, false);
                                    break;
                            }
                        }
                        break;
                    }
                case NBandEQSetting.EQ_ORIGIN.APPLY_DELETE:
                case NBandEQSetting.EQ_ORIGIN.READBACK_DELETE:
                    {
                        switch (path)
                        {
                            case AUDIO_PATH.GAME:
                                // ArePresetsEquals decides whether the deleted preset is the
                                // active one. If it is, the slot and the active curve both lose
                                // name and index but keep their band values, and listeners see the
                                // active curve as unsaved. Otherwise only the slot is cleared.
                                if (NBandEQSetting.ArePresetsEquals(newSetting.Active, _gameNBandEQPresetsSetting.Active))
                                {
                                    _gameNBandEQPresetsSetting.Saved[newSetting.Active.Index.Value].Name  = null;
                                    _gameNBandEQPresetsSetting.Saved[newSetting.Active.Index.Value].Index = null;
                                    _gameNBandEQPresetsSetting.Active.Name    = null;
                                    _gameNBandEQPresetsSetting.Active.Index   = null;
                                    // Restashing after the name is cleared makes
                                    // IsValidCacheAdvancedPreset false for game, so saving is
                                    // reported as disabled.
                                    BeginAdvancedEQPreview(AUDIO_PATH.GAME);

                                    AdvancedEQSettingsListener?.OnActiveGameAdvancedEQChanged(_gameNBandEQPresetsSetting.Active, true);
                                    AdvancedEQSettingsListener?.OnAllSavedGameAdvancedEQsChanged(_gameNBandEQPresetsSetting.Saved);
                                }
                                else
                                {
                                    _gameNBandEQPresetsSetting.Saved[newSetting.Active.Index.Value].ClearAdvancedPreset();
                                    AdvancedEQSettingsListener?.OnAllSavedGameAdvancedEQsChanged(_gameNBandEQPresetsSetting.Saved);
                                }
                                break;
                            case AUDIO_PATH.MIC:
                                // For mic and Bluetooth, deleting the active preset clears its
                                // slot, restashes, and then assigns SIGNATURE_SOUND to the basic
                                // EQ property. That assignment goes through the setter, so it
                                // sends a new basic EQ setting to the device unless the cached
                                // value already is SIGNATURE_SOUND.
                                if (NBandEQSetting.ArePresetsEquals(newSetting.Active, _micNBandEQPresetsSetting.Active))
                                {
                                    _micNBandEQPresetsSetting.Saved[newSetting.Active.Index.Value].ClearAdvancedPreset();
                                    AdvancedEQSettingsListener?.OnAllSavedMicAdvancedEQsChanged(_micNBandEQPresetsSetting.Saved);

                                    BeginAdvancedEQPreview(AUDIO_PATH.MIC);
                                    MicBasicEQ = MIC_BASIC_EQ.SIGNATURE_SOUND;
                                }
                                else
                                {
                                    _micNBandEQPresetsSetting.Saved[newSetting.Active.Index.Value].ClearAdvancedPreset();
                                    AdvancedEQSettingsListener?.OnAllSavedMicAdvancedEQsChanged(_micNBandEQPresetsSetting.Saved);
                                }
                                break;
                            case AUDIO_PATH.BLUETOOTH:
                                if (NBandEQSetting.ArePresetsEquals(newSetting.Active, _bluetoothNBandEQPresetsSetting.Active))
                                {
                                    _bluetoothNBandEQPresetsSetting.Saved[newSetting.Active.Index.Value].ClearAdvancedPreset();
                                    AdvancedEQSettingsListener?.OnAllSavedBluetoothAdvancedEQsChanged(_bluetoothNBandEQPresetsSetting.Saved);

                                    BeginAdvancedEQPreview(AUDIO_PATH.BLUETOOTH);
                                    BluetoothBasicEQ = BLUETOOTH_BASIC_EQ.SIGNATURE_SOUND;
                                }
                                else
                                {
                                    _bluetoothNBandEQPresetsSetting.Saved[newSetting.Active.Index.Value].ClearAdvancedPreset();
                                    AdvancedEQSettingsListener?.OnAllSavedBluetoothAdvancedEQsChanged(_bluetoothNBandEQPresetsSetting.Saved);
                                }
                                break;
                        }
                        break;
                    }
                case NBandEQSetting.EQ_ORIGIN.APPLY_SAVE:
                case NBandEQSetting.EQ_ORIGIN.APPLY_SELECT:
                    {
                        switch (path)
                        {
                            case AUDIO_PATH.GAME:
                                // ApplySetGameNBandSetting runs for both save and select, writing
                                // the preset into Active and its slot.
                                ApplySetGameNBandSetting(newSetting,broadcast);
                                // After a save is stored, the same object is resent as a verified
                                // APPLY_SELECT. Its response comes back here as select, so the
                                // slot is written twice but no further request follows.
                                if (newSetting.EQOrigin == NBandEQSetting.EQ_ORIGIN.APPLY_SAVE)
                                {
                                    newSetting.EQOrigin = NBandEQSetting.EQ_ORIGIN.APPLY_SELECT;
                                    newSetting.NeedsVerification = true;
                                    ApplySetting(newSetting);
                                }
                                break;
                            case AUDIO_PATH.MIC:
                                ApplySetMicNBandSetting(newSetting,broadcast);
                                if (newSetting.EQOrigin == NBandEQSetting.EQ_ORIGIN.APPLY_SAVE)
                                {
                                    newSetting.EQOrigin = NBandEQSetting.EQ_ORIGIN.APPLY_SELECT;
                                    newSetting.NeedsVerification = true;
                                    ApplySetting(newSetting);
                                }
                                break;
                            case AUDIO_PATH.BLUETOOTH:
                                ApplySetBTNBandSetting(newSetting,broadcast);
                                if (newSetting.EQOrigin == NBandEQSetting.EQ_ORIGIN.APPLY_SAVE)
                                {
                                    newSetting.EQOrigin = NBandEQSetting.EQ_ORIGIN.APPLY_SELECT;
                                    newSetting.NeedsVerification = true;
                                    ApplySetting(newSetting);
                                }
                                break;
                        }
                        break;
                    }
            }
        }

        #region Product

        public override void Reset()
        {
            // Base reset runs first, then a ResetTXWorkflow; when it finishes, OnWorkflowFinished
            // waits 500 ms and unloads the product.
            base.Reset();
            var input = new ResetTXWorkflowInput(this);
            WorkflowManager.Run(new ResetTXWorkflow(input));
        }

        public override void Load(bool mock, bool forUpdateRetry, bool clearQueue)
        {
            base.Load(mock, forUpdateRetry, clearQueue);
        }

        protected override void Load(LoadProductWorkflowInput input)
        {
            WorkflowManager.Run(new LoadWorkflow(input));
        }

        protected override void RestoreDefaults(RestoreDefaultsWorkflowInput input)
        {
            WorkflowManager.Run(new RestoreDefaultsWorkflow(input));
        }

        /// <summary>
        /// Chooses one of three load outcomes: bootloader mode, a retry after a failed firmware
        /// update, or a normal load handled by the base with the polled settings.
        /// </summary>
        protected override void OnLoaded(HashSet<ProductSetting> settings, Version runningFWVersion, Version latestFWVersion,
                                         FW_RELEASE_PRIORITY fwReleasePriority, ReleaseNotes fwReleaseNotes, bool forUpdateRetry)
        {
            // In bootloader mode the settings are not applied. Endpoint message classes are
            // registered, the priority is forced to CRITICAL, and Loaded reports a null running
            // version.
            if (IsInBootloaderMode)
            {
                Logger.I($"{this} is in bootloader");
                RegisterEndpointEventMessageClasses();
                LatestFirmwareVersion = latestFWVersion;
                LatestFirmwarePriority = FW_RELEASE_PRIORITY.CRITICAL;
                // Handlers are unregistered before being registered again, so a repeated load does
                // not attach them twice.
                UnregisterEventMessageActionHandlers();
                RegisterEventMessageActionHandlers();
                IsLoaded = true;
                Loaded?.Invoke(this, null, latestFWVersion, FW_RELEASE_PRIORITY.CRITICAL, fwReleaseNotes, forUpdateRetry);
            }
            else if (forUpdateRetry)
            {
                // A retry after a failed update also skips the settings: it re-attaches handlers,
                // marks the product loaded, stores both versions and forces CRITICAL priority
                // before raising Loaded.
                UnregisterEventMessageActionHandlers();
                RegisterEventMessageActionHandlers();
                IsLoaded = true;

                FirmwareVersion = runningFWVersion;
                LatestFirmwareVersion = latestFWVersion;
                LatestFirmwarePriority = FW_RELEASE_PRIORITY.CRITICAL;

                //Fake version to keep the retry button available in the UI after a failed update
                FirmwareVersion.Major--;

                Loaded?.Invoke(this, runningFWVersion, latestFWVersion, FW_RELEASE_PRIORITY.CRITICAL, fwReleaseNotes, forUpdateRetry);
            }
            else
            {
                // Only here do the polled settings reach the base load handling.
                base.OnLoaded(settings, runningFWVersion, latestFWVersion, fwReleasePriority, fwReleaseNotes, forUpdateRetry);
            }
        }

        protected override void OnSettingApplicationSucceeded(ProductSetting setting)
        {
            Logger.D($"setting: {setting}");
            // The pending mark for this setting type is cleared first. If KeepsNewerSetting
            // reports true, this confirmation is dropped without updating any cache.
            CheckRemovePendingSetting(setting);
            if (KeepsNewerSetting(setting)) return;
            switch (setting)
            {
                case GameBasicEQSetting s:
                    {
                        // A confirmed game basic EQ fans out into its three boost levels and the
                        // game EQ mode, each stored and broadcast. The basic EQ setting itself is
                        // not stored by this branch.
                        OnSettingUpdated(new TrebleBoostLevelSetting(0, s.TrebleBoosLevel), true);
                        OnSettingUpdated(new BassBoostLevelSetting(0, s.BassBoostLevel), true);
                        OnSettingUpdated(new DialogBoostLevelSetting(0, s.DialogBoostLevel), true);
                        OnSettingUpdated(new GameEQModeSetting(s.EQMode), true);
                        break;
                    }

                case MicBasicEQSetting s:
                    {
                        // If the confirmed mic curve matches no saved preset, it becomes the
                        // cached active curve with a null index, so it counts as unsaved. The mic
                        // N-band cache must already exist. The whole basic EQ setting is then
                        // stored and broadcast.
                        if (_micNBandEQPresetsSetting.GetAdvancedPreset(s.AdvancedEQ) == null)
                        {
                            _micNBandEQPresetsSetting.Active = s.AdvancedEQ;
                            _micNBandEQPresetsSetting.Active.Index = null;
                        }
                        OnSettingUpdated(s, true);
                        break;
                    }

                case BluetoothBasicEQSetting s:
                    {
                        // Same handling for Bluetooth: an unmatched curve becomes the unsaved
                        // active curve, then the setting is stored and broadcast.
                        if (_bluetoothNBandEQPresetsSetting.GetAdvancedPreset(s.AdvancedEQ) == null)
                        {
                            _bluetoothNBandEQPresetsSetting.Active = s.AdvancedEQ;
                            _bluetoothNBandEQPresetsSetting.Active.Index = null;
                        }
                        OnSettingUpdated(s, true);
                        break;
                    }

                case TrebleBoostLevelSetting s:
                    {
                        // A confirmed boost level is turned back into a game basic EQ setting and
                        // broadcast; the level setting itself is not stored by this branch.
                        OnSettingUpdated(new GameBasicEQSetting(s.GameBasicEQ), true);
                        break;
                    }

                case BassBoostLevelSetting s:
                    {
                        OnSettingUpdated(new GameBasicEQSetting(s.GameBasicEQ), true);
                        break;
                    }

                case DialogBoostLevelSetting s:
                    {
                        OnSettingUpdated(new GameBasicEQSetting(s.GameBasicEQ), true);
                        break;
                    }

                case GameEQModeSetting s:
                    {
                        OnSettingUpdated(s, true);
                        break;
                    }

                default:
                    {
                        // Any other confirmed setting is stored without notifying listeners.
                        OnSettingUpdated(setting);
                        break;
                    }
            }
        }

        protected override void OnSettingUpdated(ProductSetting setting, bool broadcast = false)
        {
            // Null is ignored; OnSettingsPolled passes null when a boost level is missing from a
            // poll.
            if (setting == null) return;
            base.OnSettingUpdated(setting, broadcast);
            Logger.D($"setting: {setting}");


            // Each case replaces the field its property getter reads and notifies listeners only
            // when broadcast is true. Types without a case are passed to the base and stored
            // nowhere here.
            switch (setting) {
                case GameEQModeSetting s:
                {
                    _gameEQModeSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnGameEQModeChanged(s.Mode);
                    break;
                }
                case MicEQModeSetting s:
                {
                    _micEQModeSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnMicEQModeChanged(s.Mode);
                    break;
                }

                case BluetoothEQModeSetting s:
                {
                    _bluetoothEQModeSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnBluetoothEQModeChanged(s.Mode);
                    break;
                }


                case GameBasicEQSetting s:
                {
                    _gameBasicEQSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnGameBasicEQChanged(s.EQ);
                    break;
                }

                case MicBasicEQSetting s:
                {
                    _micBasicEQSetting = s;
                    if (broadcast && SettingsListener != null)
                    {
                        SettingsListener.OnMicBasicEQChanged(s.EQ);

                        // With a curve attached and an advanced listener set, the mic basic EQ
                        // also drives the N-band cache. The curve becomes Active; for enum values
                        // 4 and up its name and slot come from the saved presets, and below 4 it
                        // gets an empty name and null index.
                        if (_micBasicEQSetting.AdvancedEQ != null && AdvancedEQSettingsListener != null)
                        {
                            _micNBandEQPresetsSetting.Active = _micBasicEQSetting.AdvancedEQ;

                            var nameIndexPair = new Tuple<byte?, string>(null, string.Empty);
                            // For example, a value of 2 gives name "" and index null, so after the
                            // restash IsValidCacheAdvancedPreset is false and saving is reported
                            // as disabled.
                            if ((byte)s.EQ >= 4)
                            {
                                nameIndexPair = _micNBandEQPresetsSetting.GetActivePresetName();
                            }

                            _micNBandEQPresetsSetting.Active.Name  = nameIndexPair.Item2;
                            _micNBandEQPresetsSetting.Active.Index = nameIndexPair.Item1;

                            BeginAdvancedEQPreview(AUDIO_PATH.MIC);
                            // BeginAdvancedEQPreview has just sent the same notice, so listeners
                            // receive OnIsSaveAdvancedPresetEnable twice for one update.
                            AdvancedEQSettingsListener?.OnIsSaveAdvancedPresetEnable(IsValidCacheAdvancedPreset(AUDIO_PATH.MIC), AUDIO_PATH.MIC);
                            AdvancedEQSettingsListener?.OnActiveMicAdvancedEQChanged(_micNBandEQPresetsSetting.Active, s.EQ == MIC_BASIC_EQ.UNSAVED);
                        }
                    }
                    
                    break;
                }
                                        

                case BluetoothBasicEQSetting s:
                {
                    _bluetoothBasicEQSetting = s;
                    if (broadcast && SettingsListener != null)
                    {
                        SettingsListener.OnBluetoothBasicEQChanged(s.EQ);

                        // Same handling as mic: the Bluetooth curve becomes Active, is named from
                        // the saved slots for values 4 and up, is restashed, and is reported as
                        // unsaved when the value is UNSAVED.
                        if (_bluetoothBasicEQSetting.AdvancedEQ != null && AdvancedEQSettingsListener != null)
                        {
                            _bluetoothNBandEQPresetsSetting.Active = _bluetoothBasicEQSetting.AdvancedEQ;

                            var nameIndexPair = new Tuple<byte?, string>(null, string.Empty);
                            if ((byte)s.EQ >= 4)
                            {
                                nameIndexPair = _bluetoothNBandEQPresetsSetting.GetActivePresetName();
                            }

                            _bluetoothNBandEQPresetsSetting.Active.Name  = nameIndexPair.Item2;
                            _bluetoothNBandEQPresetsSetting.Active.Index = nameIndexPair.Item1;

                            BeginAdvancedEQPreview(AUDIO_PATH.BLUETOOTH);
                            AdvancedEQSettingsListener?.OnIsSaveAdvancedPresetEnable(IsValidCacheAdvancedPreset(AUDIO_PATH.BLUETOOTH), AUDIO_PATH.BLUETOOTH);
                            AdvancedEQSettingsListener?.OnActiveBluetoothAdvancedEQChanged(_bluetoothNBandEQPresetsSetting.Active, s.EQ == BLUETOOTH_BASIC_EQ.UNSAVED);
                        }
                    }
                    break;
                }


                case GameVolumeSetting s:
                {
                    _gameVolumeSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnGameVolumeChanged(s.Level);
                    break;
                }

                case BatteryInfoSetting s:
                {
                    _batteryInfoSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnBatteryInfoChanged(s.Info);
                    break;
                }

                case MicMuteEnabledSetting s:
                {
                    _micMuteEnabledSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnMicMuteEnabledChanged(s.Enabled);
                    break;
                }

                case SHHEnabledSetting s:
                {
                    _shhEnabledSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnSHHEnabledChanged(s.Enabled);
                    break;
                }

                case SHHLevelSetting s:
                {
                    _shhLevelSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnSHHLevelChanged(s.Level);
                    break;
                }


                case MicMonitorLevelSetting s:
                {
                    _micMonitorLevelSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnMicMonitorLevelChanged(s.Level);
                    break;
                }

                case MicMonitorEnabledSetting s:
                {
                    _micMonitorEnabledSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnMicMonitorEnabledChanged(s.Enabled);
                    break;
                }


                case TonesLevelSetting s:
                {
                    _tonesLevelSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnTonesLevelChanged(s.Level);
                    break;
                }

                case VoicePromptsLevelSetting s:
                {
                    _voicePromptsLevelSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnVoicePromptsLevelChanged(s.Level);
                    break;
                }

                case MasterVolumeSetting s:
                {
                    _masterVolumeSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnMasterVolumeChanged(s.Level);
                    break;
                }

                case ConsoleRadioLinkActiveSetting s:
                {
                    _consoleRadioLinkActiveSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnConsoleRadioLinkActiveChanged(s.Active);
                    break;
                }

                case MicNoiseGateEnabledSetting s:
                {
                    _micNoiseGateEnabledSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnMicNoiseGateEnabledChanged(s.Enabled);
                    break;
                }

                case AutoShutoffTimeSetting s:
                {
                    _autoShutoffTimeSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnAutoShutoffTimeChanged(s.Time);
                    // Auto shutoff changes go to both the general listener and the dedicated one.
                    if (broadcast && AutoShutOffSettingListener != null) AutoShutOffSettingListener.OnAutoShutoffTimeChanged(s.Time);
                    break;
                }

                case ConsoleModeRemappableEncoderFunctionSetting s:
                {
                    _consoleModeRemappableEncoderFunctionSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnConsoleModeRemappableEncoderFunctionChanged(s.Function);
                    // Remapping changes also tell the dedicated listener which TX state they
                    // belong to: CONSOLE here and PC in the PC-mode cases.
                    if (broadcast && RemappableEncoderSettingListener != null) RemappableEncoderSettingListener.OnRemappableEncoderFunctionChanged(s.Function, TX_STATE.CONSOLE);
                    break;
                }

                case PCModeRemappableEncoderFunctionSetting s:
                {
                    _pcModeRemappableEncoderFunctionSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnPCModeRemappableEncoderFunctionChanged(s.Function);
                    if (broadcast && RemappableEncoderSettingListener != null) RemappableEncoderSettingListener.OnRemappableEncoderFunctionChanged(s.Function, TX_STATE.PC);
                    break;
                }

                case ConsoleModeRemappableButtonFunctionSetting s:
                {
                    _consoleModeRemappableButtonFunctionSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnConsoleModeRemappableButtonFunctionChanged(s.Function);
                    if (broadcast && RemappableButtonSettingListener != null) RemappableButtonSettingListener.OnRemappableButtonFunctionChanged(s.Function, TX_STATE.CONSOLE);
                    break;
                }

                case PCModeRemappableButtonFunctionSetting s:
                {
                    _pcModeRemappableButtonFunctionSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnPCModeRemappableButtonFunctionChanged(s.Function);
                    if (broadcast && RemappableButtonSettingListener != null) RemappableButtonSettingListener.OnRemappableButtonFunctionChanged(s.Function, TX_STATE.PC);
                    break;
                }

                case TXStateSetting s:
                {
                    // A change from DISCONNECTED to any other state starts a ReConnectTXWorkflow
                    // and notifies the listener right away, even without broadcast, so with
                    // broadcast on it hears the new state twice. The first TX state, when the
                    // field is still null, never starts a reconnect.
                    if (_txStateSetting != null && _txStateSetting.State == TX_STATE.DISCONNECTED && s.State != TX_STATE.DISCONNECTED)
                    {
                        ApplyReconnectTX(new ReConnectTXWorkflowInput(this));
                        SettingsListener?.OnTXStateChanged(s.State);
                    }
                    
                    _txStateSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnTXStateChanged(s.State);
                    break;
                }

                case ANCEnabledSetting s:
                {
                    _ancEnabledSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnANCEnabledChanged(s.Enabled);
                    break;
                }

                case ANCLevelSetting s:
                {
                    _ancLevelSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnANCLevelChanged(s.Level);
                    break;
                }

                case MicSensitivityLevelSetting s:
                {
                    _micSensitivityLevelSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnMicSensitivityLevelChanged(s.Level);
                    break;
                }

                case MicNoiseGateThresholdSetting s:
                {
                    _micNoiseGateThresholdSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnMicNoiseGateThresholdChanged(s.Level);
                    break;
                }

                case SHHPresetSetting s:
                {
                    _shhPresetSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnSHHPresetChanged(s.Preset);
                    if (broadcast && SHHPresetSettingListener != null) SHHPresetSettingListener.OnSHHPresetChanged(s.Preset);
                    break;
                }


                case TrebleBoostLevelSetting s:
                {
                    _trebleBoostLevelSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnTrebleBoostLevelChanged(s.Level);
                    break;
                }

                case BassBoostLevelSetting s:
                {
                    _bassBoostLevelSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnBassBoostLevelChanged(s.Level);
                    break;
                }

                case DialogBoostLevelSetting s:
                {
                    _dialogBoostLevelSetting = s;
                    if (broadcast && SettingsListener != null) SettingsListener.OnDialogBoostLevelChanged(s.Level);
                    break;
                }
                                               
                case GameNBandEQSetting s:
                {
                    // Each of the three N-band subtypes goes to OnNBandsSettingUpdated with the
                    // same broadcast flag.
                    OnNBandsSettingUpdated(s, broadcast);
                    break;
                }
                                            
                case MicNBandEQSetting s:
                {
                    OnNBandsSettingUpdated(s, broadcast);
                    break;
                }
                                           
                case BluetoothNBandEQSetting s:
                {
                    OnNBandsSettingUpdated(s, broadcast);
                    break;
                }
            }
        }
        
        protected override void OnSettingsPolled(HashSet<ProductSetting> settings)
        {
            Logger.T("");

            // One exception ends the whole pass after logging, so settings later in the set are
            // not processed until the next poll.
            try
            {
                foreach (var s in settings)
                {
                    // ANC enable is rebroadcast on every poll and then also goes through the
                    // comparison below; mic mute is rebroadcast and skips that comparison.
                    if (s is ANCEnabledSetting) OnSettingUpdated(s, true); //Fix: re synch ANC enable
                    if (s is MicMuteEnabledSetting) OnSettingUpdated(s, true); //mute should reflect physical mute button 

                    else if (LastKnownGoodSettings.ContainsKey(s.GetType()))
                    {
                        var lastKnownGoodSetting = LastKnownGoodSettings[s.GetType()];

                        // Other settings are broadcast only when they differ from the last known
                        // good value and no apply of that type is pending, so a poll does not
                        // overwrite a value that is still being written.
                        if (!s.Equals(lastKnownGoodSetting))
                        {
                            if (!PendingSettings.Contains(s.GetType()))
                            {
                                OnSettingUpdated(s, true);
                            }

                            // Avoid Treble and Bass responding to changes in the equival setting
                            if (s is GameBasicEQSetting)
                            {
                                // The boost levels are taken from the same poll and rebroadcast
                                // even when an apply of the basic EQ is pending. A level missing
                                // from the poll comes back null from FirstOrDefault, and
                                // OnSettingUpdated ignores it.
                                var dialogSetting      = settings.FirstOrDefault(x => x.GetType() == typeof(DialogBoostLevelSetting));
                                var bassBoostSetting   = settings.FirstOrDefault(x => x.GetType() == typeof(BassBoostLevelSetting));
                                var trebleBoostSetting = settings.FirstOrDefault(x => x.GetType() == typeof(TrebleBoostLevelSetting));

                                // If we are here it means there were changes in the equalizer's setting
                                OnSettingUpdated(dialogSetting, true);
                                OnSettingUpdated(bassBoostSetting, true);
                                OnSettingUpdated(trebleBoostSetting, true);
                            }
                        }
                    }
                }
            }
            catch (Exception e) { Logger.E($"Exception: {e}"); }
        }
        protected override void OnWorkflowFinished(Workflow workflow, WorkflowOutput output)
        {
            Logger.I($"workflow: {workflow.GetType().Name}, output: {output}");

            if (workflow is ResetTXWorkflow)
            {
                // Blocks the thread that delivers the completion for 500 ms before unloading with
                // the arguments true and false.
                System.Threading.Thread.Sleep(500);
                Unload(true, false);
            }
            else if (workflow is UpdateHaloWorkflow)
            {
                // A finished firmware update reports LatestFirmwareVersion as the new version;
                // nothing is read back from the device here.
                OnFirmwareUpdateCompleted(LatestFirmwareVersion);
            }
            else if (workflow is ApplyDIAGSettingWorkflow)
            {
                base.OnWorkflowFinished(workflow, output);

                // Polling was stopped by ApplySetting; stopping and then starting resumes it after
                // the write completes.
                StopPollSettingsTimer();
                StartPollSettingsTimer();
            }
            else if(workflow is ReConnectTXWorkflow)
            {
                ReconnectingSettingsListener?.HideLoadingProcess();

                // The output is expected to be a ReConnectTXWorkflowOutput; its readback N-band
                // setting is fed through the load or response handling with broadcast on.
                var ouutput = (output as ReConnectTXWorkflowOutput);
                OnNBandsSettingUpdated(ouutput.ReadbackSetting, true);

                // Resumes the polling that ApplyReconnectTX stopped.
                StopPollSettingsTimer();
                StartPollSettingsTimer();
            }
            else
            {
                base.OnWorkflowFinished(workflow, output);
            }
        }

        protected override void OnWorkflowProgress(Workflow workflow, WorkflowTask currentTask, float progress)
        {
            Logger.I($"workflow: {workflow.GetType().Name}, curretTask: {currentTask}, progress: {progress}");

            // Firmware update progress goes to UpdateProgress only; every other workflow uses the
            // base handling.
            if (workflow is UpdateHaloWorkflow)
            {
                UpdateProgress?.Invoke(this, progress);
            }
            else
            {
                base.OnWorkflowProgress(workflow, currentTask, progress);
            }
        }

        protected override void OnWorkflowFailed(Workflow workflow, WorkflowTask failedTask, Error error)
        {
            Logger.I($"workflow: {workflow.GetType().Name}, failedTask: {failedTask}, error: {error}");

            // A failed firmware update goes to OnFirmwareUpdateFailed, and polling is not
            // restarted in this method.
            if (workflow is UpdateHaloWorkflow)
            {
                OnFirmwareUpdateFailed(error);
            }
            else if (workflow is ApplyDIAGSettingWorkflow)
            {
                // A failed DIAG apply resumes polling after the base handling, as a finished one
                // does; other failures, including a reconnect, do not restart the timer here.
                base.OnWorkflowFailed(workflow, failedTask, error);

                StopPollSettingsTimer();
                StartPollSettingsTimer();
            }
            else
            {
                base.OnWorkflowFailed(workflow, failedTask, error);
            }
        }
        
        protected override void OnEndpointConnectionStateChanged(ProductEndpoint endpoint, CONNECTION_STATE previousState, CONNECTION_STATE newState)
        {
            Logger.I($"endpoint: {endpoint}, previousState: {previousState}, newState: {newState}");

            // Only the bootloader endpoint moving from NOT_AVAILABLE to DISCONNECTED counts as
            // newly attached. It takes the OnAvailable path instead of the base handling.
            if (previousState == CONNECTION_STATE.NOT_AVAILABLE && newState == CONNECTION_STATE.DISCONNECTED && endpoint == BootloaderEndpoint)
            {
                Logger.I(GetType().Name + " newly attached / available.");
                IsTryingToConnectInBootloaderMode = true; //Flag used by the GUI to send a message to re register the connection callbacks
                OnAvailable();
            }
            else
            {
                base.OnEndpointConnectionStateChanged(endpoint, previousState, newState);
            }
        }

        protected override void PollSettings(PollSettingsWorkflowInput input)
        {
            // Uses the PollSettingsWorkflow alias imported at the top, not the generic workflow of
            // the same name.
            WorkflowManager.Run(new PollSettingsWorkflow(input));
        }
        
        protected override void ApplySetting(ApplySettingWorkflowInput input)
        {
            // Polling stops before the write, so no poll runs while the apply is in flight.
            // OnWorkflowFinished and OnWorkflowFailed restart it for ApplyDIAGSettingWorkflow.
            StopPollSettingsTimer();
            WorkflowManager.Run(new ApplySettingWorkflow(input));
        }

        protected virtual void ApplyReconnectTX(ReConnectTXWorkflowInput input)
        {
            // The loading indicator shown here is hidden, and polling resumed, when
            // OnWorkflowFinished sees this workflow finish.
            ReconnectingSettingsListener?.ShowLoadingProcess();

            StopPollSettingsTimer();
            WorkflowManager.Run(new ReConnectTXWorkflow(input));
        }

        protected override void UpdateFirmware(UpdateFWWorkflowInput input)
        {
            // Polling stays stopped through the update; neither the finish nor the failure path of
            // the firmware update workflow restarts it in this class.
            StopPollSettingsTimer();
            WorkflowManager.Run(new UpdateHaloWorkflow(input));
        }
        
        protected override void StartPollSettingsTimer()
        {
            base.StartPollSettingsTimer();
        }

        protected override void StopPollSettingsTimer()
        {
            base.StopPollSettingsTimer();
        }

        public void StopPollSettings()
        {
            // Public pause for outside callers. Polling resumes only through the workflow
            // completion paths above or RegisterWorkflowEvents.
            StopPollSettingsTimer();
        }

        public void RegisterWorkflowEvents()
        {
            // Polling is paused while handlers are swapped, and handlers are unregistered first so
            // they are never attached twice.
            StopPollSettingsTimer();

            UnregisterWorkflowEventHandlers();
            RegisterWorkflowEventHandlers();

            // A mock-loaded product has no headset to poll (OnLoaded starts no polling for it).
            if (!IsMockLoaded)
                StartPollSettingsTimer();
        }

        #endregion Product

        #region Device Product Settings

        public IHotkeysPersistenteState PersistentState { get; private set; }

        public bool IsMPRelease => Utilities.IsHaloMPRelease(FirmwareVersion);

        public virtual ProductEndpoint OtherEndpoint { get; set; }

        /// <summary>
        /// Subclasses must override this; reading it on this class throws NotImplementedException.
        /// </summary>
        public virtual USB_PID BootloaderIdentifier => throw new NotImplementedException("Not implemented in HaloProduct");

        /// <summary>
        /// Read-only values such as this come only from device settings. The getter reads the field
        /// directly, so it is valid only after a setting of that type has been stored.
        /// </summary>
        public float GameVolume => _gameVolumeSetting.Level;

        private GameVolumeSetting _gameVolumeSetting;

        public BatteryInfo BatteryInfo => _batteryInfoSetting.Info;

        private BatteryInfoSetting _batteryInfoSetting;

        public EQ_MODE GameEQMode
        {
            get => _gameEQModeSetting.Mode;
            set
            {
                // Setters here share one pattern: compare with the cached value, and only on a
                // change replace the field with a new setting object before applying it. The
                // getter therefore reports the requested value at once, before the device confirms
                // it.
                if (value != _gameEQModeSetting.Mode)
                {
                    _gameEQModeSetting = new GameEQModeSetting(value);
                    ApplySetting(_gameEQModeSetting);
                }
            }
        }

        private GameEQModeSetting _gameEQModeSetting;

        public EQ_MODE MicEQMode
        {
            get => _micEQModeSetting.Mode;
            set
            {
                if (value != _micEQModeSetting.Mode)
                {
                    _micEQModeSetting = new MicEQModeSetting(value);
                    ApplySetting(_micEQModeSetting);
                }
            }
        }
        private MicEQModeSetting _micEQModeSetting;

        public EQ_MODE BluetoothEQMode
        {
            get => _bluetoothEQModeSetting.Mode;
            set
            {
                if (value != _bluetoothEQModeSetting.Mode)
                {
                    _bluetoothEQModeSetting = new BluetoothEQModeSetting(value);
                    ApplySetting(_bluetoothEQModeSetting);
                }
            }
        }
        private BluetoothEQModeSetting _bluetoothEQModeSetting;

        private GAME_BASIC_EQ[] _allGameBasicEQs;

        /// <summary>
        /// Built on first read and then reused; MockSettings picks a random entry from it.
        /// </summary>
        public GAME_BASIC_EQ[] AllGameBasicEQs => _allGameBasicEQs ?? (_allGameBasicEQs = new[]
        {
            GAME_BASIC_EQ.SIGNATURE_SOUND,
            GAME_BASIC_EQ.BASS_BOOST,
            GAME_BASIC_EQ.BASS_AND_TREBLE_BOOST,
            GAME_BASIC_EQ.VOCAL_BOOST,
            GAME_BASIC_EQ.CUSTOM
        });

        public GAME_BASIC_EQ GameBasicEQ
        {
            get => _gameBasicEQSetting.EQ;
            set
            {
                // Only values whose byte is 0 to 4 are sent; for example 4 is sent, while 5 or an
                // unchanged value is ignored without any error.
                if ((byte)value >= 0 && (byte)value <= 4 && value != _gameBasicEQSetting.EQ)
                {
                    _gameBasicEQSetting = new GameBasicEQSetting(value);
                    ApplySetting(_gameBasicEQSetting);
                }
            }
        }
        private GameBasicEQSetting _gameBasicEQSetting;




        private MIC_BASIC_EQ[] _allMicBasicEQs;

        public MIC_BASIC_EQ[] AllMicBasicEQs
        {
            get
            {
                return _allMicBasicEQs ?? (_allMicBasicEQs = new[]
                {
                    MIC_BASIC_EQ.SIGNATURE_SOUND,
                    MIC_BASIC_EQ.FULL,
                    MIC_BASIC_EQ.CLARITY,
                    MIC_BASIC_EQ.SMOOTH
                });
            }
        }

        public MIC_BASIC_EQ MicBasicEQ
        {
            get => _micBasicEQSetting.EQ;
            set
            {
                // UNSAVED is never sent, and values above 4 ask for verification; for example 4 is
                // sent without verification and 5 with it. An unchanged value is skipped.
                if (value != _micBasicEQSetting.EQ && value != MIC_BASIC_EQ.UNSAVED)
                {
                    _micBasicEQSetting = new MicBasicEQSetting(value);
                    _micBasicEQSetting.NeedsVerification = (byte)value > 4;
                    ApplySetting(_micBasicEQSetting);
                }
            }
        }
        private MicBasicEQSetting _micBasicEQSetting;

        private BLUETOOTH_BASIC_EQ[] _allBluetoothBasicEQs;

        public BLUETOOTH_BASIC_EQ[] AllBluetoothBasicEQs
        {
            get
            {
                return _allBluetoothBasicEQs ?? (_allBluetoothBasicEQs = new[]
                {
                    BLUETOOTH_BASIC_EQ.SIGNATURE_SOUND,
                    BLUETOOTH_BASIC_EQ.BASS_BOOST,
                    BLUETOOTH_BASIC_EQ.BASS_AND_TREBLE_BOOST,
                    BLUETOOTH_BASIC_EQ.VOCAL_BOOST
                });
            }
        }

        public BLUETOOTH_BASIC_EQ BluetoothBasicEQ
        {
            get => _bluetoothBasicEQSetting.EQ;
            set
            {
                if (value != _bluetoothBasicEQSetting.EQ && value != BLUETOOTH_BASIC_EQ.UNSAVED)
                {
                    _bluetoothBasicEQSetting = new BluetoothBasicEQSetting(value);
                    // Same rule as the mic setter: UNSAVED is refused and values above 4 are sent
                    // with verification.
                    _bluetoothBasicEQSetting.NeedsVerification = (byte)value > 4;
                    ApplySetting(_bluetoothBasicEQSetting);
                }
            }
        }
        private BluetoothBasicEQSetting _bluetoothBasicEQSetting;

        public bool MicMuteEnabled
        {
            get => _micMuteEnabledSetting.Enabled;
            set
            {
                if (value != _micMuteEnabledSetting.Enabled)
                {
                    _micMuteEnabledSetting = new MicMuteEnabledSetting(value);
                    ApplySetting(_micMuteEnabledSetting);
                }
            }
        }
        private MicMuteEnabledSetting _micMuteEnabledSetting;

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
        private SHHEnabledSetting _shhEnabledSetting;

        public float SHHLevel
        {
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
        private SHHLevelSetting _shhLevelSetting;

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
        private MicMonitorLevelSetting _micMonitorLevelSetting;

        public bool MicMonitorEnabled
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
        private MicMonitorEnabledSetting _micMonitorEnabledSetting;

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
        private TonesLevelSetting _tonesLevelSetting;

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
        private VoicePromptsLevelSetting _voicePromptsLevelSetting;

        public float MasterVolume => _masterVolumeSetting.Level;
        private MasterVolumeSetting _masterVolumeSetting;

        public bool IsConsoleLinkActive => _consoleRadioLinkActiveSetting.Active;
        private ConsoleRadioLinkActiveSetting _consoleRadioLinkActiveSetting;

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
        private MicNoiseGateEnabledSetting _micNoiseGateEnabledSetting;

        public byte AutoShutoffTime
        {
            get => _autoShutoffTimeSetting.Time;
            set
            {
                if (value != _autoShutoffTimeSetting.Time)
                {
                    _autoShutoffTimeSetting = new AutoShutoffTimeSetting(value);
                    ApplySetting(_autoShutoffTimeSetting);
                }
            }
        }
        private AutoShutoffTimeSetting _autoShutoffTimeSetting;

        public REMAPPABLE_ENCODER_FUNCTION PCModeRemappableEncoderFunction
        {
            get => _pcModeRemappableEncoderFunctionSetting.Function;
            set
            {
                // The null-conditional lets the first assignment go through before any device
                // value has been stored, since a comparison with a null lifted value counts as a
                // change; the getter still reads the field directly.
                if (value != _pcModeRemappableEncoderFunctionSetting?.Function)
                {
                    _pcModeRemappableEncoderFunctionSetting = new PCModeRemappableEncoderFunctionSetting(value);
                    ApplySetting(_pcModeRemappableEncoderFunctionSetting);
                }
            }
        }
        private PCModeRemappableEncoderFunctionSetting _pcModeRemappableEncoderFunctionSetting;

        public virtual List<REMAPPABLE_ENCODER_FUNCTION> AllPCModeRemappableEncoderFunctions
        {
            // The four remappable function lists throw until a subclass overrides them, and
            // MockSettings reads all four, so a mock load needs every one of them overridden.
            get => throw new Exception("Template method. Override in subclass.");
        }

        public REMAPPABLE_ENCODER_FUNCTION ConsoleModeRemappableEncoderFunction
        {
            get => _consoleModeRemappableEncoderFunctionSetting.Function;
            set
            {
                if (value != _consoleModeRemappableEncoderFunctionSetting?.Function)
                {
                    _consoleModeRemappableEncoderFunctionSetting = new ConsoleModeRemappableEncoderFunctionSetting(value);
                    ApplySetting(_consoleModeRemappableEncoderFunctionSetting);
                }
            }
        }
        private ConsoleModeRemappableEncoderFunctionSetting _consoleModeRemappableEncoderFunctionSetting;

        public virtual List<REMAPPABLE_ENCODER_FUNCTION> AllConsoleModeRemappableEncoderFunctions
        {
            get => throw new Exception("Template method. Override in subclass.");
        }

        public REMAPPABLE_BUTTON_FUNCTION PCModeRemappableButtonFunction
        {
            get => _pcModeRemappableButtonFunctionSetting.Function;
            set
            {
                if (value != _pcModeRemappableButtonFunctionSetting?.Function)
                {
                    _pcModeRemappableButtonFunctionSetting = new PCModeRemappableButtonFunctionSetting(value);
                    ApplySetting(_pcModeRemappableButtonFunctionSetting);
                }
            }
        }
        private PCModeRemappableButtonFunctionSetting _pcModeRemappableButtonFunctionSetting;

        public virtual List<REMAPPABLE_BUTTON_FUNCTION> AllPCModeRemappableButtonFunctions
        {
            get => throw new Exception("Template method. Override in subclass.");
        }

        public REMAPPABLE_BUTTON_FUNCTION ConsoleModeRemappableButtonFunction
        {
            get => _consoleModeRemappableButtonFunctionSetting.Function;
            set
            {
                if (value != _consoleModeRemappableButtonFunctionSetting?.Function)
                {
                    _consoleModeRemappableButtonFunctionSetting = new ConsoleModeRemappableButtonFunctionSetting(value);
                    ApplySetting(_consoleModeRemappableButtonFunctionSetting);
                }
            }
        }
        private ConsoleModeRemappableButtonFunctionSetting _consoleModeRemappableButtonFunctionSetting;

        public virtual List<REMAPPABLE_BUTTON_FUNCTION> AllConsoleModeRemappableButtonFunctions
        {
            get => throw new Exception("Template method. Override in subclass.");
        }

        public virtual TX_STATE TXState => _txStateSetting.State;
        private TXStateSetting _txStateSetting;

        public bool ANCEnabled
        {
            get => _ancEnabledSetting.Enabled;
            set
            {
                if (value != _ancEnabledSetting.Enabled)
                {
                    _ancEnabledSetting = new ANCEnabledSetting(value);
                    ApplySetting(_ancEnabledSetting);
                }
            }
        }
        private ANCEnabledSetting _ancEnabledSetting;

        public float ANCLevel
        {
            get => _ancLevelSetting.Level;
            set
            {
                if (value != _ancLevelSetting.Level)
                {
                    _ancLevelSetting = new ANCLevelSetting(value);
                    ApplySetting(_ancLevelSetting);
                }
            }
        }
        private ANCLevelSetting _ancLevelSetting;

        public float MicSensitivityLevel
        {
            get => _micSensitivityLevelSetting.Level;
            set
            {
                if (value != _micSensitivityLevelSetting.Level)
                {
                    _micSensitivityLevelSetting = new MicSensitivityLevelSetting(value);
                    ApplySetting(_micSensitivityLevelSetting);
                }
            }
        }
        private MicSensitivityLevelSetting _micSensitivityLevelSetting;

        public float MicNoiseGateThreshold
        {
            get => _micNoiseGateThresholdSetting.Level;
            set
            {
                if (value != _micNoiseGateThresholdSetting.Level)
                {
                    _micNoiseGateThresholdSetting = new MicNoiseGateThresholdSetting(value);
                    ApplySetting(_micNoiseGateThresholdSetting);
                }
            }
        }
        private MicNoiseGateThresholdSetting _micNoiseGateThresholdSetting;

        public SHH_PRESET SHHPreset
        {
            get => _shhPresetSetting.Preset;
            set
            {
                if (value != _shhPresetSetting.Preset)
                {
                    _shhPresetSetting = new SHHPresetSetting(value);
                    ApplySetting(_shhPresetSetting);
                }
            }
        }
        private SHHPresetSetting _shhPresetSetting;

        private List<SHH_PRESET> _allSHHPresets;

        public List<SHH_PRESET> AllSHHPresets => _allSHHPresets ?? (_allSHHPresets = new List<SHH_PRESET>()
        {
            SHH_PRESET.OFFICE,
            SHH_PRESET.ESCAPE,
            SHH_PRESET.SNITCH
        });

        public float TrebleBoostLevel
        {
            get => _trebleBoostLevelSetting.Level;
            set
            {
                if (value != _trebleBoostLevelSetting.Level)
                {
                    // Boost levels are sent for the game path only; their confirmations are turned
                    // back into a game basic EQ setting in OnSettingApplicationSucceeded.
                    _trebleBoostLevelSetting = new TrebleBoostLevelSetting(AUDIO_PATH.GAME, value);
                    ApplySetting(_trebleBoostLevelSetting);
                }
            }
        }

        public float BassBoostLevel
        {
            get => _bassBoostLevelSetting.Level;
            set
            {
                if (value != _bassBoostLevelSetting.Level)
                {
                    _bassBoostLevelSetting = new BassBoostLevelSetting(AUDIO_PATH.GAME, value);
                    ApplySetting(_bassBoostLevelSetting);
                }
            }
        }

        public float DialogBoostLevel
        {
            get => _dialogBoostLevelSetting.Level;
            set
            {
                if (value != _dialogBoostLevelSetting.Level)
                {
                    _dialogBoostLevelSetting = new DialogBoostLevelSetting(AUDIO_PATH.GAME, value);
                    ApplySetting(_dialogBoostLevelSetting);
                }
            }
        }

        private TrebleBoostLevelSetting _trebleBoostLevelSetting;
        private BassBoostLevelSetting _bassBoostLevelSetting;
        private DialogBoostLevelSetting _dialogBoostLevelSetting;

        #endregion Device Product Settings

        #region Device Product Settings Listeners

        /// <summary>
        /// Listeners are optional; each call site in this class checks for null before notifying.
        /// </summary>
        public IHaloSettingsListener SettingsListener { get; set; }
        public IHaloAdvancedEQSettingsListener AdvancedEQSettingsListener
        {
            get => _advancedEQSettingsListener;
            // The setter also hands the listener to the N-band polling utility, so both report to
            // the same listener; writing the backing field directly would leave the utility with
            // the old one.
            set
            {
                _advancedEQSettingsListener = value;
                _nBandPollingUtility.AdvancedEQSettingsListener = value;
            }
        }
        private IHaloAdvancedEQSettingsListener _advancedEQSettingsListener;
        public IReconnectingSettingsListener ReconnectingSettingsListener { get; set; }
        public IHaloAutoShutOffSettingListener AutoShutOffSettingListener { get; set; }
        public IHaloSHHPresetSettingListener SHHPresetSettingListener { get; set; }
        public IHaloRemappableButtonSettingListener RemappableButtonSettingListener { get; set; }
        public IHaloRemappableEncoderSettingListener RemappableEncoderSettingListener { get; set; }

        #endregion Device Product Settings Listeners

        #region Mimic Product Settings

        /// <summary>
        /// A new empty set is returned on each read.
        /// </summary>
        protected override HashSet<Type> PollSettingTypes => new HashSet<Type>();

        protected override HashSet<ProductSetting> MockSettings
        {
            get
            {
                // Builds a full random set of settings for a mock load, a fresh set on each read.
                // Random indexes pick entries from the All... lists; for example auto shutoff
                // takes one of 0, 5, 10, 20 or 30 through Random(0, 4).
                var settings = new HashSet<ProductSetting>
                {
                    new GameEQModeSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5 ? EQ_MODE.BASIC : EQ_MODE.NBAND),
                    new MicEQModeSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5 ? EQ_MODE.BASIC : EQ_MODE.NBAND),
                    new BluetoothEQModeSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5 ? EQ_MODE.BASIC : EQ_MODE.NBAND),

                    new GameBasicEQSetting(AllGameBasicEQs[Core.Utilities.Utilities.Random(0, AllGameBasicEQs.Length - 1)]),
                    new MicBasicEQSetting(AllMicBasicEQs[Core.Utilities.Utilities.Random(0, AllMicBasicEQs.Length - 1)]),
                    new BluetoothBasicEQSetting(AllBluetoothBasicEQs[Core.Utilities.Utilities.Random(0, AllBluetoothBasicEQs.Length - 1)]),

                    new GameVolumeSetting(Core.Utilities.Utilities.Random((byte)0, (byte)100)),
                    new BatteryInfoSetting(Core.Utilities.Utilities.Random((byte)0, (byte)100), (Core.Utilities.Utilities.Random(0f, 1f) > 0.5)),
                    new MicMuteEnabledSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5),
                    new SHHEnabledSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5),
                    new SHHLevelSetting(Core.Utilities.Utilities.Random(0f, 1f)),
                    new MicMonitorLevelSetting(Core.Utilities.Utilities.Random(0f, 1f)),
                    new MicMonitorEnabledSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5),
                    new TonesLevelSetting(Core.Utilities.Utilities.Random(0f, 1f)),
                    new VoicePromptsLevelSetting(Core.Utilities.Utilities.Random(0f, 1f)),
                    new MasterVolumeSetting(Core.Utilities.Utilities.Random((byte)0, (byte)100)),
                    new ConsoleRadioLinkActiveSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5),
                    new MicNoiseGateEnabledSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5),
                    new AutoShutoffTimeSetting(new[]{ (byte)0, (byte)5, (byte)10, (byte)20, (byte)30 }[Core.Utilities.Utilities.Random(0, 4)]),
                    new ConsoleModeRemappableEncoderFunctionSetting(AllConsoleModeRemappableEncoderFunctions[Core.Utilities.Utilities.Random(0, AllConsoleModeRemappableEncoderFunctions.Count - 1)]),
                    new PCModeRemappableEncoderFunctionSetting(AllPCModeRemappableEncoderFunctions[Core.Utilities.Utilities.Random(0, AllPCModeRemappableEncoderFunctions.Count - 1)]),
                    new ConsoleModeRemappableButtonFunctionSetting(AllConsoleModeRemappableButtonFunctions[Core.Utilities.Utilities.Random(0, AllConsoleModeRemappableButtonFunctions.Count - 1)]),
                    new PCModeRemappableButtonFunctionSetting(AllPCModeRemappableButtonFunctions[Core.Utilities.Utilities.Random(0, AllPCModeRemappableButtonFunctions.Count - 1)])
                };

                var txStateRandom = Core.Utilities.Utilities.Random(0f, 1f);
                // One draw is split three ways: below 0.33 gives DISCONNECTED, below 0.67 gives
                // PC, and anything else gives CONSOLE; for example 0.5 gives PC.
                settings.Add(new TXStateSetting(txStateRandom < 0.33 ? TX_STATE.DISCONNECTED : txStateRandom < 0.67 ? TX_STATE.PC : TX_STATE.CONSOLE));

                settings.Add(new ANCEnabledSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5));
                settings.Add(new ANCLevelSetting(Core.Utilities.Utilities.Random(0f, 1f)));
                settings.Add(new MicSensitivityLevelSetting(Core.Utilities.Utilities.Random(0f, 1f)));
                settings.Add(new MicNoiseGateThresholdSetting(Core.Utilities.Utilities.Random(0f, 1f)));
                settings.Add(new SHHPresetSetting(AllSHHPresets[Core.Utilities.Utilities.Random(0, AllSHHPresets.Count - 1)]));
                settings.Add(new TrebleBoostLevelSetting(0, Core.Utilities.Utilities.Random(0f, 1f)));
                settings.Add(new BassBoostLevelSetting(0, Core.Utilities.Utilities.Random(0f, 1f)));
                settings.Add(new DialogBoostLevelSetting(0, Core.Utilities.Utilities.Random(0f, 1f)));
                // A load also reads each path's N-band EQ: its active curve and its ten saved slots.
                settings.Add(new GameNBandEQSetting(MockActiveAdvancedEQ(AUDIO_PATH.GAME), MockSavedAdvancedEQs(AUDIO_PATH.GAME)));
                settings.Add(new MicNBandEQSetting(MockActiveAdvancedEQ(AUDIO_PATH.MIC), MockSavedAdvancedEQs(AUDIO_PATH.MIC)));
                settings.Add(new BluetoothNBandEQSetting(MockActiveAdvancedEQ(AUDIO_PATH.BLUETOOTH), MockSavedAdvancedEQs(AUDIO_PATH.BLUETOOTH)));
                return settings;
            }
        }

        /// <summary>
        /// A random curve of the serialized band values a headset sends.
        /// </summary>
        private static AdvancedEQ MockActiveAdvancedEQ(AUDIO_PATH path) =>
            NBandEQSetting.Equalizer(Enumerable.Range(0, 10).Select(band => Core.Utilities.Utilities.Random((byte)0, (byte)100)).ToArray(), path);

        /// <summary>
        /// Ten empty slots (no name, no curve), as a headset reports slots it has nothing saved in.
        /// </summary>
        private static Dictionary<int, AdvancedEQ> MockSavedAdvancedEQs(AUDIO_PATH path) =>
            Enumerable.Range(0, 10).ToDictionary(slot => slot, slot => new AdvancedEQ(null, path, (byte)slot));
        #endregion Mimic Product Settings
    }
}
