/*
 * Saves keyboard shortcut bindings, each a key string paired with a list of KeyModifiers, into one
 * of two settings stores and reads them back. On every call the DesktopDevice property picks the
 * store: Alduin routes to LongbowStorage, and any other value routes to DaggerStorage. The
 * exception is the active noise cancellation pair, which only ever uses LongbowStorage. Each Get
 * method turns a null or empty stored string into an empty binding and otherwise passes it to
 * Utilities.DeserializeHotKeys. Each Store method serializes through Utilities.SerializeHotKeys,
 * assigns the result, saves, and reports whether a non-empty string ended up stored. The class
 * keeps no state besides DesktopDevice, so set it before the first Get or Store.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Hotkeys;
using RENNONOR.Core.Storage;

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.WPF.Storage.HotkeysPeristanteStateManager))]

namespace RENNONOR.App.WPF.Storage
{
    /// <summary>
    /// Every feature has a Get/Store pair of the same shape. A new hotkey therefore needs a setting
    /// of the same name in both stores plus a pair written like the others. The assembly-level
    /// Dependency attribute lets Xamarin.Forms DependencyService resolve this class for
    /// IHotkeysPersistenteState.
    /// </summary>
    public class HotkeysPeristanteStateManager : IHotkeysPersistenteState
    {
        #region Properties

        /// <summary>
        /// Read fresh on every call, so changing it switches stores for later calls without copying
        /// any binding from one store to the other. Any value other than Alduin selects
        /// DaggerStorage.
        /// </summary>
        public DesktopDevice DesktopDevice { get; set; }

        #endregion
        #region Public Methods

        /// <summary>
        /// A stored null or "" returns ("", empty list) without calling the deserializer, so
        /// callers can test Item1 for emptiness rather than null. Each empty return builds a new
        /// list, so a caller that adds modifiers to it does not change later results.
        /// </summary>
        public Tuple<string, List<KeyModifiers>> Get3DAudioHotKey()
        {
            // The store is chosen before the emptiness check, so an empty value in the selected
            // store never falls back to the other store's binding.
            var dAudioHotKhey = DesktopDevice == DesktopDevice.Alduin
                ? LongbowStorage.Default.DAudioHotKey
                : DaggerStorage.Default.DAudioHotKey;

            if (string.IsNullOrEmpty(dAudioHotKhey))
            {
                return new Tuple<string, List<KeyModifiers>>(string.Empty, new List<KeyModifiers>());
            }

            // Only non-empty strings reach the deserializer; how malformed text is handled is left
            // to Utilities.
            return Utilities.Utilities.DeserializeHotKeys(dAudioHotKhey);
        }

        /// <summary>
        /// Declared as bool?, but every path returns true or false and never null. The result is
        /// read back from the setting after Save, so it only says whether the serialized text is
        /// non-empty; a serializer result of "" gives false.
        /// </summary>
        public bool? StoreDAudioHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if (DesktopDevice == DesktopDevice.Alduin)
            {
                // The assignment comes before Save, so Save runs with the new value already in
                // place.
                LongbowStorage.Default.DAudioHotKey = Utilities.Utilities.SerializeHotKeys(value);
                LongbowStorage.Default.Save();

                // Returning here keeps the Dagger branch from running, so an Alduin write leaves
                // DaggerStorage's binding for the same feature untouched.
                return !string.IsNullOrEmpty(LongbowStorage.Default.DAudioHotKey);
            }

            // Reached for every DesktopDevice other than Alduin.
            DaggerStorage.Default.DAudioHotKey = Utilities.Utilities.SerializeHotKeys(value);
            
            DaggerStorage.Default.Save();

            return !string.IsNullOrEmpty(DaggerStorage.Default.DAudioHotKey);
        }

        /// <summary>
        /// Same read path as Get3DAudioHotKey, against the ChatBoostHotKey setting.
        /// </summary>
        public Tuple<string, List<KeyModifiers>> GetChatBoostHotKey()
        {
            // The setting has the same name in both stores, so which value is read depends only on
            // DesktopDevice.
            var chatBoostHotKey = DesktopDevice == DesktopDevice.Alduin
                ? LongbowStorage.Default.ChatBoostHotKey
                : DaggerStorage.Default.ChatBoostHotKey;

            if (string.IsNullOrEmpty(chatBoostHotKey))
            {
                return new Tuple<string, List<KeyModifiers>>(string.Empty, new List<KeyModifiers>());
            }

            return Utilities.Utilities.DeserializeHotKeys(chatBoostHotKey);
        }

        /// <summary>
        /// Same assign, save and read-back sequence as StoreDAudioHotKey, targeting
        /// ChatBoostHotKey.
        /// </summary>
        public bool? StoreChatBoostHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if (DesktopDevice == DesktopDevice.Alduin)
            {
                LongbowStorage.Default.ChatBoostHotKey = Utilities.Utilities.SerializeHotKeys(value);
                LongbowStorage.Default.Save();

                return !string.IsNullOrEmpty(LongbowStorage.Default.ChatBoostHotKey);
            }

            DaggerStorage.Default.ChatBoostHotKey = Utilities.Utilities.SerializeHotKeys(value);
            
            DaggerStorage.Default.Save();

            return !string.IsNullOrEmpty(DaggerStorage.Default.ChatBoostHotKey);
        }

        /// <summary>
        /// An unset GameBassBoostHotKey yields the empty binding before deserialization is
        /// attempted.
        /// </summary>
        public Tuple<string, List<KeyModifiers>> GetGameBassBoostHotKey()
        {
            var gameBassBoostHotKey = DesktopDevice == DesktopDevice.Alduin
                ? LongbowStorage.Default.GameBassBoostHotKey
                : DaggerStorage.Default.GameBassBoostHotKey;

            if(string.IsNullOrEmpty(gameBassBoostHotKey))
            {
                return new Tuple<string, List<KeyModifiers>>(string.Empty, new List<KeyModifiers>());
            }

            return Utilities.Utilities.DeserializeHotKeys(gameBassBoostHotKey);
        }

        /// <summary>
        /// Writes GameBassBoostHotKey into only the selected store; the other store keeps whatever
        /// it held.
        /// </summary>
        public bool? StoreGameBassBoostHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if (DesktopDevice == DesktopDevice.Alduin)
            {
                LongbowStorage.Default.GameBassBoostHotKey = Utilities.Utilities.SerializeHotKeys(value);
                LongbowStorage.Default.Save();

                return !string.IsNullOrEmpty(LongbowStorage.Default.GameBassBoostHotKey);
            }

            DaggerStorage.Default.GameBassBoostHotKey = Utilities.Utilities.SerializeHotKeys(value);

            DaggerStorage.Default.Save();

            return !string.IsNullOrEmpty(DaggerStorage.Default.GameBassBoostHotKey);
        }

        /// <summary>
        /// Same empty-or-deserialize read, against GameDialogLevelHotKey.
        /// </summary>
        public Tuple<string, List<KeyModifiers>> GetGameDialogLevelHotKey()
        {
            var gameDialogLevelHotKey = DesktopDevice == DesktopDevice.Alduin
                ? LongbowStorage.Default.GameDialogLevelHotKey
                : DaggerStorage.Default.GameDialogLevelHotKey;

            if(string.IsNullOrEmpty(gameDialogLevelHotKey))
            {
                return new Tuple<string, List<KeyModifiers>>(string.Empty, new List<KeyModifiers>());
            }

            return Utilities.Utilities.DeserializeHotKeys(gameDialogLevelHotKey);
        }

        /// <summary>
        /// Returns false when serialization leaves GameDialogLevelHotKey null or empty, true
        /// otherwise.
        /// </summary>
        public bool? StoreGameDialogLevelHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if (DesktopDevice == DesktopDevice.Alduin)
            {
                LongbowStorage.Default.GameDialogLevelHotKey = Utilities.Utilities.SerializeHotKeys(value);
                LongbowStorage.Default.Save();

                return !string.IsNullOrEmpty(LongbowStorage.Default.GameDialogLevelHotKey);
            }

            DaggerStorage.Default.GameDialogLevelHotKey = Utilities.Utilities.SerializeHotKeys(value);

            DaggerStorage.Default.Save();

            return !string.IsNullOrEmpty(DaggerStorage.Default.GameDialogLevelHotKey);
        }

        /// <summary>
        /// Reads GameSpetializerHotKey from the selected store.
        /// </summary>
        public Tuple<string, List<KeyModifiers>> GetGameSpetializerHotKey()
        {
            var gameSpetializerHotKey = DesktopDevice == DesktopDevice.Alduin
                ? LongbowStorage.Default.GameSpetializerHotKey
                : DaggerStorage.Default.GameSpetializerHotKey;

            // This early return has no braces, but it behaves like its siblings: null or empty
            // gives ("", empty list).
            if (string.IsNullOrEmpty(gameSpetializerHotKey))
                return new Tuple<string, List<KeyModifiers>>(string.Empty, new List<KeyModifiers>());

            return Utilities.Utilities.DeserializeHotKeys(gameSpetializerHotKey);
        }

        /// <summary>
        /// Same write-then-save order as the other Store methods, targeting GameSpetializerHotKey.
        /// </summary>
        public bool? StoreGameSpetializerHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if (DesktopDevice == DesktopDevice.Alduin)
            {
                LongbowStorage.Default.GameSpetializerHotKey = Utilities.Utilities.SerializeHotKeys(value);
                LongbowStorage.Default.Save();

                return !string.IsNullOrEmpty(LongbowStorage.Default.GameSpetializerHotKey);
            }

            DaggerStorage.Default.GameSpetializerHotKey = Utilities.Utilities.SerializeHotKeys(value);

            DaggerStorage.Default.Save();

            return !string.IsNullOrEmpty(DaggerStorage.Default.GameSpetializerHotKey);
        }

        /// <summary>
        /// Same read pattern for GameTrebleBoostHotKey.
        /// </summary>
        public Tuple<string, List<KeyModifiers>> GetGameTrebleBoostHotKey()
        {
            var gameTrebleBoost = DesktopDevice == DesktopDevice.Alduin
                ? LongbowStorage.Default.GameTrebleBoostHotKey
                : DaggerStorage.Default.GameTrebleBoostHotKey;

            if(string.IsNullOrEmpty(gameTrebleBoost))
            {
                return new Tuple<string, List<KeyModifiers>>(string.Empty, new List<KeyModifiers>());
            }

            return Utilities.Utilities.DeserializeHotKeys(gameTrebleBoost);
        }

        /// <summary>
        /// Saves GameTrebleBoostHotKey in the store chosen by DesktopDevice, then reports whether
        /// the stored text is non-empty.
        /// </summary>
        public bool? StoreGameTrebleBoostHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if (DesktopDevice == DesktopDevice.Alduin)
            {
                LongbowStorage.Default.GameTrebleBoostHotKey = Utilities.Utilities.SerializeHotKeys(value);
                LongbowStorage.Default.Save();

                return !string.IsNullOrEmpty(LongbowStorage.Default.GameTrebleBoostHotKey);
            }

            DaggerStorage.Default.GameTrebleBoostHotKey = Utilities.Utilities.SerializeHotKeys(value);

            DaggerStorage.Default.Save();

            return !string.IsNullOrEmpty(DaggerStorage.Default.GameTrebleBoostHotKey);
        }

        /// <summary>
        /// Reads MasterMuteHotKey; a null or empty setting returns a fresh empty binding.
        /// </summary>
        public Tuple<string, List<KeyModifiers>> GetMasterMuteHotKey()
        {
            var masterMuteHotKey = DesktopDevice == DesktopDevice.Alduin
                ? LongbowStorage.Default.MasterMuteHotKey
                : DaggerStorage.Default.MasterMuteHotKey;

            if(string.IsNullOrEmpty(masterMuteHotKey))
            {
                return new Tuple<string, List<KeyModifiers>>(string.Empty, new List<KeyModifiers>());
            }

            return Utilities.Utilities.DeserializeHotKeys(masterMuteHotKey);
        }

        /// <summary>
        /// Only the selected store's MasterMuteHotKey changes and is saved.
        /// </summary>
        public bool? StoreMasterMuteHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if (DesktopDevice == DesktopDevice.Alduin)
            {
                LongbowStorage.Default.MasterMuteHotKey = Utilities.Utilities.SerializeHotKeys(value);
                LongbowStorage.Default.Save();

                return !string.IsNullOrEmpty(LongbowStorage.Default.MasterMuteHotKey);
            }

            DaggerStorage.Default.MasterMuteHotKey = Utilities.Utilities.SerializeHotKeys(value);

            DaggerStorage.Default.Save();

            return !string.IsNullOrEmpty(DaggerStorage.Default.MasterMuteHotKey);
        }

        /// <summary>
        /// Same read pattern for MicMuteHotKey.
        /// </summary>
        public Tuple<string, List<KeyModifiers>> GetMicMuteHotKey()
        {
            var micMuteHotKey = DesktopDevice == DesktopDevice.Alduin
                ? LongbowStorage.Default.MicMuteHotKey
                : DaggerStorage.Default.MicMuteHotKey;

            if(string.IsNullOrEmpty(micMuteHotKey))
            {
                return new Tuple<string, List<KeyModifiers>>(string.Empty, new List<KeyModifiers>());
            }

            return Utilities.Utilities.DeserializeHotKeys(micMuteHotKey);
        }

        /// <summary>
        /// Writes, saves and reads back MicMuteHotKey in the selected store.
        /// </summary>
        public bool? StoreMicMuteHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if (DesktopDevice == DesktopDevice.Alduin)
            {
                LongbowStorage.Default.MicMuteHotKey = Utilities.Utilities.SerializeHotKeys(value);
                LongbowStorage.Default.Save();

                return !string.IsNullOrEmpty(LongbowStorage.Default.MicMuteHotKey);
            }

            DaggerStorage.Default.MicMuteHotKey = Utilities.Utilities.SerializeHotKeys(value);

            DaggerStorage.Default.Save();

            return !string.IsNullOrEmpty(DaggerStorage.Default.MicMuteHotKey);
        }

        /// <summary>
        /// Reads NoiseGateHotKey from the selected store, with the same empty fallback.
        /// </summary>
        public Tuple<string, List<KeyModifiers>> GetNoiseGateHotKey()
        {
            var noiseGateHotKey = DesktopDevice == DesktopDevice.Alduin
                ? LongbowStorage.Default.NoiseGateHotKey
                : DaggerStorage.Default.NoiseGateHotKey;

            if (string.IsNullOrEmpty(noiseGateHotKey))
            {
                return new Tuple<string, List<KeyModifiers>>(string.Empty, new List<KeyModifiers>());
            }

            return Utilities.Utilities.DeserializeHotKeys(noiseGateHotKey);
        }

        /// <summary>
        /// Same branch on DesktopDevice as the other Store methods, targeting NoiseGateHotKey.
        /// </summary>
        public bool? StoreNoiseGateHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if(DesktopDevice == DesktopDevice.Alduin)
            {
                LongbowStorage.Default.NoiseGateHotKey = Utilities.Utilities.SerializeHotKeys(value);
                LongbowStorage.Default.Save();

                return !string.IsNullOrEmpty(LongbowStorage.Default.NoiseGateHotKey);
            }

            DaggerStorage.Default.NoiseGateHotKey = Utilities.Utilities.SerializeHotKeys(value);

            DaggerStorage.Default.Save();

            return !string.IsNullOrEmpty(DaggerStorage.Default.NoiseGateHotKey);
        }

        /// <summary>
        /// Reads SuperhumanHearingHotKey; only non-empty text is deserialized.
        /// </summary>
        public Tuple<string, List<KeyModifiers>> GetSuperhumanHearingHotKey()
        {
            var superhumanHearingHotKey = DesktopDevice == DesktopDevice.Alduin
                ? LongbowStorage.Default.SuperhumanHearingHotKey
                : DaggerStorage.Default.SuperhumanHearingHotKey;

            if(string.IsNullOrEmpty(superhumanHearingHotKey))
            {
                return new Tuple<string, List<KeyModifiers>>(string.Empty, new List<KeyModifiers>());
            }

            return Utilities.Utilities.DeserializeHotKeys(superhumanHearingHotKey);
        }

        /// <summary>
        /// Writes SuperhumanHearingHotKey to one store and saves that store alone.
        /// </summary>
        public bool? StoreSuperhumanHearingHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if(DesktopDevice == DesktopDevice.Alduin)
            {
                LongbowStorage.Default.SuperhumanHearingHotKey = Utilities.Utilities.SerializeHotKeys(value);
                LongbowStorage.Default.Save();

                return !string.IsNullOrEmpty(LongbowStorage.Default.SuperhumanHearingHotKey);
            }

            DaggerStorage.Default.SuperhumanHearingHotKey = Utilities.Utilities.SerializeHotKeys(value);

            DaggerStorage.Default.Save();

            return !string.IsNullOrEmpty(DaggerStorage.Default.SuperhumanHearingHotKey);
        }

        /// <summary>
        /// Reads VariableMicMonitoringHotKey with the same empty fallback.
        /// </summary>
        public Tuple<string, List<KeyModifiers>> GetVariableMicMonitoringHotKey()
        {
            var variableMicHotKey = DesktopDevice == DesktopDevice.Alduin
                ? LongbowStorage.Default.VariableMicMonitoringHotKey
                : DaggerStorage.Default.VariableMicMonitoringHotKey;

            if(string.IsNullOrEmpty(variableMicHotKey))
            {
                return new Tuple<string, List<KeyModifiers>>(string.Empty, new List<KeyModifiers>());
            }

            return Utilities.Utilities.DeserializeHotKeys(variableMicHotKey);
        }

        /// <summary>
        /// Same assign, save and read-back sequence for VariableMicMonitoringHotKey.
        /// </summary>
        public bool? StoreVariableMicMonitoringHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if(DesktopDevice == DesktopDevice.Alduin)
            {
                LongbowStorage.Default.VariableMicMonitoringHotKey = Utilities.Utilities.SerializeHotKeys(value);
                LongbowStorage.Default.Save();

                return !string.IsNullOrEmpty(LongbowStorage.Default.VariableMicMonitoringHotKey);
            }

            DaggerStorage.Default.VariableMicMonitoringHotKey = Utilities.Utilities.SerializeHotKeys(value);

            DaggerStorage.Default.Save();

            return !string.IsNullOrEmpty(DaggerStorage.Default.VariableMicMonitoringHotKey);
        }

        /// <summary>
        /// Has no DesktopDevice check and always reads LongbowStorage, so it returns the
        /// LongbowStorage binding even when another device is selected.
        /// </summary>
        public Tuple<string, List<KeyModifiers>> GetActiveNoiseCancellationHotKey()
        {
            var activeNoiseCancellationHotKey = LongbowStorage.Default.ActiveNoiseCancellationHotKey;

            if(string.IsNullOrEmpty(activeNoiseCancellationHotKey))
            {
                return new Tuple<string, List<KeyModifiers>>(string.Empty, new List<KeyModifiers>());
            }

            return Utilities.Utilities.DeserializeHotKeys(activeNoiseCancellationHotKey);
        }

        /// <summary>
        /// Also ignores DesktopDevice and always writes and saves LongbowStorage, so DaggerStorage
        /// is never touched by this pair.
        /// </summary>
        public bool? StoreActiveNoiseCancellationHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            LongbowStorage.Default.ActiveNoiseCancellationHotKey = Utilities.Utilities.SerializeHotKeys(value);
            LongbowStorage.Default.Save();

            // As with the other Store methods, the result reflects only whether the stored text is
            // non-empty.
            return !string.IsNullOrEmpty(LongbowStorage.Default.ActiveNoiseCancellationHotKey);
        }
        #endregion
    }
}
