/*
 * Reads the older app's JSON state file once, through a lazily created singleton, and exposes its
 * values as properties. Initialize must run first: it stores the filesystem manager and calls
 * ReadFromDisk, which reads the file as UTF-8, parses it into a string-to-dynamic dictionary and
 * fills the properties. Scalar values go through ValidateKey, which logs and returns the type's
 * default when a key is absent. The four list properties are converted from their JSON values only
 * when their keys exist; otherwise they keep the empty lists the constructor made. A failed read
 * or a null root leaves every property at its earlier value.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using RENNONOR.Core.Diagnostic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Viper;

namespace RENNONOR.Core.Storage
{
    /// <summary>
    /// The state file of the older app generation, read once and never written: PersistentStateManager
    /// copies its values into the per-feature stores. Every property is read-only.
    /// </summary>
    public class LegacyPersistentState
    {
        /// <summary>
        /// Name of the file that ReadFromDisk asks the filesystem manager for; the key constants
        /// below are JSON property names inside it.
        /// </summary>
        private const string FILENAME = "state002.json";
        private const string LAST_USED_VERSION_STRING_KEY = "LastUsedVersionString";
        private const string LAST_USED_BUILD_STRING_KEY = "LastUsedBuildString";

        /// <summary>
        /// Keys for the scalar settings and the four lists; the connection counters use inline
        /// literals or StorageKeys names instead.
        /// </summary>
        private const string IS_SHAKE_TO_LOG_ENABLED_KEY = "IsShakeToLogEnabled";
        private const string RUNMODE_KEY = "RunMode";
        private const string LOG_LEVEL_KEY = "LogLevel";
        private const string VIPER_GAME_CUSTOM_EQ_KEY = "ViperGameCustomEQs";
        private const string VIPER_STREAM_CUSTOM_EQ_KEY = "ViperStreamCustomEQs";
        private const string VIPER_LED_COLORS_KEY = "ViperLEDColors";
        private const string S700v2_GAME_CUSTOM_EQ_KEY = "S700v2GameCustomEQNames";

        /// <summary>
        /// Backing field for LastUsedHeadsetString, filled from the "HeadsetCodeNameString" key.
        /// </summary>
        private string _lastUsedHeadsetString;
        /// <summary>
        /// The single object, created on the first access of Instance.
        /// </summary>
        private static LegacyPersistentState instance;

        public string LastUsedVersionString { get; private set; }
        public string LastUsedBuildString { get; private set; }
        public bool IsShakeToLogEnabled { get; private set; }
        public bool ShowE800AlertDialog { get; private set; }
        /// <summary>
        /// Connection counters read through ValidateKey; each one is 0 when its key is missing from
        /// the file.
        /// </summary>
        public int SuccessViperPConnections { get; private set; }
        public int SuccessViperXConnections { get; private set; }
        public int SuccessS700V2PConnections { get; private set; }
        public int SuccessS700V2XConnections { get; private set; }
        public int SuccessS700V1PConnections { get; private set; }
        public int SuccessS700V1XConnections { get; private set; }
        public int UnSuccessViperPConnections { get; private set; }
        public int UnSuccessViperXConnections { get; private set; }
        public int UnSuccessS700V2PConnections { get; private set; }
        public int UnSuccessS700V2XConnections { get; private set; }
        public int UnSuccessS700V1PConnections { get; private set; }
        public int UnSuccessS700V1XConnections { get; private set; }
        // The older app wrote no counters for these products; they read 0 unless the file holds
        // the key.
        public int SuccessQuick7MXPConnections { get; private set; }
        public int SuccessQuick7MPPConnections { get; private set; }
        public int SuccessAirPearlConnections { get; private set; }
        public int SuccessSynBudsConnections { get; private set; }
        public int SuccessAirChattyConnections { get; private set; }
        public int SuccessHaloXConnections { get; private set; }
        public int SuccessHaloPConnections { get; private set; }
        public int UnSuccessQuick7MXPConnections { get; private set; }
        public int UnSuccessQuick7MPPConnections { get; private set; }
        public int UnSuccessAirPearlConnections { get; private set; }
        public int UnSuccessSynBudsConnections { get; private set; }
        public int UnSuccessAirChattyConnections { get; private set; }
        public int UnSuccessHaloXConnections { get; private set; }
        public int UnSuccessHaloPConnections { get; private set; }


        public string LastUsedHeadsetString
        {
            get
            {
                return _lastUsedHeadsetString;
            }

            private set
            {
                // Assigning the same string again returns early and leaves the field as it was.
                if (value == _lastUsedHeadsetString)
                {
                    return;
                }

                _lastUsedHeadsetString = value;
            }
        }

        public RUN_MODE RunMode { get; private set; }
        /// <summary>
        /// INFO holds only until a file is read. If the file lacks the LogLevel key, ValidateKey
        /// returns default(LoggerLevel), and that value replaces INFO.
        /// </summary>
        public LoggerLevel LogLevel { get; private set; } = LoggerLevel.INFO;

        /// <summary>
        /// The constructor sets these to empty lists, so they are non-null when the file or a key
        /// is absent. ReadFromDisk replaces a whole list rather than adding to it.
        /// </summary>
        public List<CustomEQ> ViperGameCustomEQs { get; private set; }
        public List<CustomEQ> ViperStreamCustomEQs { get; private set; }
        public List<LEDColor> ViperLEDColors { get; private set; }
        public List<KeyValuePair<Byte, string>> S700v2GameCustomEQNames { get; private set; }

        /// <summary>
        /// Set by Initialize and dereferenced in ReadFromDisk, so the read can only happen after
        /// Initialize supplies it.
        /// </summary>
        IFilesystemManager FilesystemManager { get; set;}


        /// <summary>
        /// Creates the object on first access; Initialize and ReadFromDisk both reach the state
        /// through this property.
        /// </summary>
        public static LegacyPersistentState Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LegacyPersistentState();
                }

                return instance;
            }
        }

        /// <summary>
        /// Private, so Instance is the only way to obtain an object.
        /// </summary>
        LegacyPersistentState()
        {
            this.ViperGameCustomEQs = new List<CustomEQ>();
            this.ViperStreamCustomEQs = new List<CustomEQ>();
            this.ViperLEDColors = new List<LEDColor>();
            this.S700v2GameCustomEQNames = new List<KeyValuePair<byte, string>>();

        }


        /// <summary>
        /// Supplies the filesystem manager and reads the file, once, here. Until it runs every
        /// property keeps its constructor or initializer value.
        /// </summary>
        public static void Initialize(IFilesystemManager filesystemManager)
        {
            // Must be assigned before ReadFromDisk, which reads the file through this manager.
            Instance.FilesystemManager = filesystemManager;
            Instance.ReadFromDisk();
        }


        void ReadFromDisk()
        {
            Error e = null;
            string fileString;

            // ReadUTF8LocalFile reports failure through the returned Error and passes the file
            // contents out through fileString.
            e = LegacyPersistentState.Instance.FilesystemManager.ReadUTF8LocalFile(FILENAME, out fileString);
            Logger.E($"Error reading persistent state file: {e}");

            // With a failed read or no contents the method ends here, and every property keeps its
            // prior value.
            if (e == null && fileString != null)
            {
                Logger.T($"LegacyPersistentState.ReadFromDisk: {fileString}");
                // Top-level JSON values arrive as plain objects such as strings, numbers and
                // booleans, while nested arrays arrive as JSON tokens. That is why the list keys
                // below are converted with ToObject.
                Dictionary<string, dynamic> root = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(fileString);

                // A file whose whole content is the JSON literal null deserializes to a null
                // dictionary.
                if (root == null)
                {
                    Logger.E("Error reading root");
                    return;
                }

                // Unlike the other keys, these two are indexed directly, so the file must contain
                // both; a missing one throws KeyNotFoundException instead of giving null.
                this.LastUsedVersionString = root[LAST_USED_VERSION_STRING_KEY];
                this.LastUsedBuildString = root[LAST_USED_BUILD_STRING_KEY];
                this.LastUsedHeadsetString = this.ValidateKey<string>(root, "HeadsetCodeNameString");

                // For example, a file holding "SUCCESS_VIPER_P_CONNECTIONS": 3 yields 3 here. A
                // file without "UNSUCCESS_VIPER_P_CONNECTIONS" yields 0 for that counter below and
                // logs that the key is absent.
                this.SuccessViperPConnections = this.ValidateKey<int>(root,"SUCCESS_VIPER_P_CONNECTIONS");
                this.SuccessViperXConnections = this.ValidateKey<int>(root, "SUCCESS_VIPER_X_CONNECTIONS");
                this.SuccessS700V2PConnections = this.ValidateKey<int>(root, "SUCCESS_S700V2_P_CONNECTIONS");
                this.SuccessS700V2XConnections = this.ValidateKey<int>(root, "SUCCESS_S700V2_X_CONNECTIONS");
                this.SuccessS700V1PConnections = this.ValidateKey<int>(root, "SUCCESS_S700V1_P_CONNECTIONS");
                this.SuccessS700V1XConnections = this.ValidateKey<int>(root, "SUCCESS_S700V1_X_CONNECTIONS");

                this.UnSuccessViperPConnections = this.ValidateKey<int>(root, "UNSUCCESS_VIPER_P_CONNECTIONS");
                this.UnSuccessViperXConnections = this.ValidateKey<int>(root, "UNSUCCESS_VIPER_X_CONNECTIONS");
                this.UnSuccessS700V2PConnections = this.ValidateKey<int>(root, "UNSUCCESS_S700V2_P_CONNECTIONS");
                this.UnSuccessS700V2XConnections = this.ValidateKey<int>(root, "UNSUCCESS_S700V2_X_CONNECTIONS");
                this.UnSuccessS700V1PConnections = this.ValidateKey<int>(root, "UNSUCCESS_S700V1_P_CONNECTIONS");
                this.UnSuccessS700V1XConnections = this.ValidateKey<int>(root, "UNSUCCESS_S700V1_X_CONNECTIONS");

                // These counters take their key names from StorageKeys rather than from string
                // literals.
                this.SuccessQuick7MXPConnections = this.ValidateKey<int>(root, StorageKeys.SUCCESS_QUICK7_MXP_CONNECTIONS_KEY);
                this.SuccessQuick7MPPConnections = this.ValidateKey<int>(root, StorageKeys.SUCCESS_QUICK7_MPP_CONNECTIONS_KEY);
                this.SuccessAirPearlConnections = this.ValidateKey<int>(root, StorageKeys.SUCCESS_AIR_PEARL_CONNECTIONS_KEY);
                this.SuccessSynBudsConnections = this.ValidateKey<int>(root, StorageKeys.SUCCESS_SYN_BUDS_CONNECTIONS_KEY);
                this.SuccessAirChattyConnections = this.ValidateKey<int>(root, StorageKeys.SUCCESS_AIR_CHATTY_CONNECTIONS_KEY);
                this.SuccessHaloXConnections = this.ValidateKey<int>(root, StorageKeys.SUCCESS_HALO_X_CONNECTIONS_KEY);
                this.SuccessHaloPConnections = this.ValidateKey<int>(root, StorageKeys.SUCCESS_HALO_P_CONNECTIONS_KEY);

                this.UnSuccessQuick7MXPConnections = this.ValidateKey<int>(root, StorageKeys.UNSUCCESS_QUICK7_MXP_CONNECTIONS_KEY);
                this.UnSuccessQuick7MPPConnections = this.ValidateKey<int>(root, StorageKeys.UNSUCCESS_QUICK7_MPP_CONNECTIONS_KEY);
                this.UnSuccessAirPearlConnections = this.ValidateKey<int>(root, StorageKeys.UNSUCCESS_AIR_PEARL_CONNECTIONS_KEY);
                this.UnSuccessSynBudsConnections = this.ValidateKey<int>(root, StorageKeys.UNSUCCESS_SYN_BUDS_CONNECTIONS_KEY);
                this.UnSuccessAirChattyConnections = this.ValidateKey<int>(root, StorageKeys.UNSUCCESS_AIR_CHATTY_CONNECTIONS_KEY);
                this.UnSuccessHaloXConnections = this.ValidateKey<int>(root, StorageKeys.UNSUCCESS_HALO_X_CONNECTIONS_KEY);
                this.UnSuccessHaloPConnections = this.ValidateKey<int>(root, StorageKeys.UNSUCCESS_HALO_P_CONNECTIONS_KEY);

                // The JSON key differs from the property name; the older app wrote the value under
                // this key.
                this.ShowE800AlertDialog = this.ValidateKey<bool>(root, "DontShowE800AlertDialogAgain");

                // RunMode and LogLevel are enums cast from the stored value; an absent key gives
                // the enum's zero value.
                this.RunMode = this.ValidateKey<RUN_MODE>(root, RUNMODE_KEY);
                this.IsShakeToLogEnabled = this.ValidateKey<bool>(root, IS_SHAKE_TO_LOG_ENABLED_KEY);
                this.LogLevel = this.ValidateKey<LoggerLevel>(root, LOG_LEVEL_KEY);

                // Each list is converted only when its key exists. Otherwise the empty list from
                // the constructor stays and the absence is logged at info level.
                if (root.ContainsKey(VIPER_GAME_CUSTOM_EQ_KEY))
                    this.ViperGameCustomEQs = root[VIPER_GAME_CUSTOM_EQ_KEY].ToObject<List<CustomEQ>>();
                else
                    Logger.I($"Key '{VIPER_GAME_CUSTOM_EQ_KEY}' does not exist.");

                if (root.ContainsKey(VIPER_STREAM_CUSTOM_EQ_KEY))
                    this.ViperStreamCustomEQs = root[VIPER_STREAM_CUSTOM_EQ_KEY].ToObject<List<CustomEQ>>();
                else
                    Logger.I($"Key '{VIPER_STREAM_CUSTOM_EQ_KEY}' does not exist.");

                if (root.ContainsKey(VIPER_LED_COLORS_KEY))
                    this.ViperLEDColors = root[VIPER_LED_COLORS_KEY].ToObject<List<LEDColor>>();
                else
                    Logger.I($"Key '{VIPER_LED_COLORS_KEY}' does not exist.");

                // The stored value is converted by ToObject into a list of byte-to-name pairs.
                if (root.ContainsKey(S700v2_GAME_CUSTOM_EQ_KEY))
                    this.S700v2GameCustomEQNames = root[S700v2_GAME_CUSTOM_EQ_KEY].ToObject<List<KeyValuePair<Byte, string>>>();
                else
                    Logger.I($"Key '{S700v2_GAME_CUSTOM_EQ_KEY}' does not exist.");
            }
        }

        /// <summary>
        /// Despite the name, this only checks that the key is present. A present key's value is
        /// cast to T at runtime through dynamic, so a value that cannot convert to T throws instead
        /// of falling back. A missing key is logged and gives default(T), such as 0, false or null.
        /// </summary>
        private T ValidateKey<T>(Dictionary<string, dynamic> root, string key)
        {
            if (root.ContainsKey(key))
            {
                return (T)root[key];
            }
            else
                Logger.I($"Key '{key}' does not exist.");

            return default(T);
        }

        public override string ToString()
        {
            // Only the version and build strings appear; the counters, settings and lists are left
            // out.
            return $"<{this.GetType().Name}>: LastUsedVersionString: {this.LastUsedVersionString}, LastUsedBuildString: {this.LastUsedBuildString}";
        }
    }
}
