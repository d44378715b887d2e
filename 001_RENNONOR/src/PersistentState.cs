using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using RENNONOR.Diagnostic;
using RENNONOR.Platform;
using RENNONOR.Products;
using RENNONOR.Products.Viper;

namespace RENNONOR
{
    public class PersistentState
    {
        /// <summary>
        /// Reading and writing both use this name. Changing it leaves any existing file unread, and
        /// state starts from defaults.
        /// </summary>
        private const string FILENAME = "state002.json";
        private const string LAST_USED_VERSION_STRING_KEY = "LastUsedVersionString";
        private const string LAST_USED_BUILD_STRING_KEY = "LastUsedBuildString";

        private const string IS_SHAKE_TO_LOG_ENABLED_KEY = "IsShakeToLogEnabled";
        private const string RUNMODE_KEY = "RunMode";
        private const string LOG_LEVEL_KEY = "LogLevel";
        private const string VIPER_GAME_CUSTOM_EQ_KEY = "ViperGameCustomEQs";
        private const string VIPER_STREAM_CUSTOM_EQ_KEY = "ViperStreamCustomEQs";
        private const string VIPER_LED_COLORS_KEY = "ViperLEDColors";
        private const string S700v2_GAME_CUSTOM_EQ_KEY = "S700v2GameCustomEQNames";

        private string _lastUsedHeadsetString;
        private static PersistentState instance;

        public string LastUsedVersionString { get; set; }
        public string LastUsedBuildString { get; set; }
        public bool IsShakeToLogEnabled { get; set; }
        public bool ShowE800AlertDialog { get; set; }
        public int SuccessViperPConnections { get; set; }
        public int SuccessViperXConnections { get; set; }
        public int SuccessS700V2PConnections { get; set; }
        public int SuccessS700V2XConnections { get; set; }
        public int SuccessS700V1PConnections { get; set; }
        public int SuccessS700V1XConnections { get; set; }
        public int UnSuccessViperPConnections { get; set; }
        public int UnSuccessViperXConnections { get; set; }
        public int UnSuccessS700V2PConnections { get; set; }
        public int UnSuccessS700V2XConnections { get; set; }
        public int UnSuccessS700V1PConnections { get; set; }
        public int UnSuccessS700V1XConnections { get; set; }


        public string LastUsedHeadsetString
        {
            get
            {
                return _lastUsedHeadsetString;
            }

            set
            {
                if (value == _lastUsedHeadsetString)
                {
                    return;
                }

                _lastUsedHeadsetString = value;
            }
        }

        public RUN_MODE RunMode { get; set; }
        public LoggerLevel LogLevel { get; set; } = LoggerLevel.INFO;

        public List<CustomEQ> ViperGameCustomEQs { get; set; }
        public List<CustomEQ> ViperStreamCustomEQs { get; set; }
        public List<LEDColor> ViperLEDColors { get; set; }
        /// <summary>
        /// Each pair is stored in JSON as an object with Key and Value members and read back with
        /// ToObject.
        /// </summary>
        public List<KeyValuePair<Byte, string>> S700v2GameCustomEQNames { get; set; }

        IFilesystemManager FilesystemManager { get; set;}


        /// <summary>
        /// Created on first access. The constructor is private, so this is the only instance.
        /// </summary>
        public static PersistentState Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PersistentState();
                }

                return instance;
            }
        }

        /// <summary>
        /// Starts the lists empty so that missing keys in the file still leave usable, non-null
        /// lists.
        /// </summary>
        PersistentState()
        {
            this.ViperGameCustomEQs = new List<CustomEQ>();
            this.ViperStreamCustomEQs = new List<CustomEQ>();
            this.ViperLEDColors = new List<LEDColor>();
            this.S700v2GameCustomEQNames = new List<KeyValuePair<byte, string>>();

        }


        /// <summary>
        /// Must run before Save, because it supplies the filesystem manager used by both the read
        /// and the write. Reading happens once, here.
        /// </summary>
        public static void Initialize(IFilesystemManager filesystemManager)
        {
            Instance.FilesystemManager = filesystemManager;
            Instance.ReadFromDisk();
        }

        public void Save()
        {
            this.WriteToDisk();
        }


        /// <summary>
        /// Fills the properties from the file. If the read fails or yields no text, every property
        /// keeps its constructor or initializer value.
        /// </summary>
        void ReadFromDisk()
        {
            Error e = null;
            string fileString;

            e = PersistentState.Instance.FilesystemManager.ReadUTF8LocalFile(FILENAME, out fileString);
            Logger.E($"Error reading persistent state file: {e}");

            if (e == null && fileString != null)
            {
                Logger.T($"PersistentState.ReadFromDisk: {fileString}");
                Dictionary<string, dynamic> root = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(fileString);

                // Reached when the file's JSON deserializes to null. The values already set are
                // kept.
                if (root == null)
                {
                    Logger.E("Error reading root");
                    return;
                }

                // Indexed directly, not through ValidateKey, so a file without this key throws
                // KeyNotFoundException here.
                this.LastUsedVersionString = root[LAST_USED_VERSION_STRING_KEY];
                this.LastUsedBuildString = root[LAST_USED_BUILD_STRING_KEY];
                this.LastUsedHeadsetString = this.ValidateKey<string>(root, "HeadsetCodeNameString");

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

                // The JSON key differs from the property name. The same value is written under it
                // in WriteToDisk, so both sides must change together.
                this.ShowE800AlertDialog = this.ValidateKey<bool>(root, "DontShowE800AlertDialogAgain");

                this.RunMode = this.ValidateKey<RUN_MODE>(root, RUNMODE_KEY);
                this.IsShakeToLogEnabled = this.ValidateKey<bool>(root, IS_SHAKE_TO_LOG_ENABLED_KEY);
                // A file without this key sets LogLevel to default(LoggerLevel), replacing the
                // INFO initializer.
                this.LogLevel = this.ValidateKey<LoggerLevel>(root, LOG_LEVEL_KEY);

                // Each list is replaced only when its key exists. Otherwise the empty list from
                // the constructor stays.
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

                if (root.ContainsKey(S700v2_GAME_CUSTOM_EQ_KEY))
                    this.S700v2GameCustomEQNames = root[S700v2_GAME_CUSTOM_EQ_KEY].ToObject<List<KeyValuePair<Byte, string>>>();
                else
                    Logger.I($"Key '{S700v2_GAME_CUSTOM_EQ_KEY}' does not exist.");
            }
        }

        /// <summary>
        /// Returns default(T) when the key is absent: 0 for counts, false for flags, null for
        /// strings and the zero value for enums. The stored token is cast to T through dynamic, so
        /// it must hold a value convertible to T or the cast throws.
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



        void WriteToDisk()
        {
            // The anonymous member names become the JSON keys that ReadFromDisk looks up. Renaming
            // one here without changing the read side makes that value load as its default.
            string data = JsonConvert.SerializeObject(new
            {
                LastUsedVersionString = LastUsedVersionString,
                LastUsedBuildString = LastUsedBuildString,

                HeadsetCodeNameString = LastUsedHeadsetString,
                SUCCESS_VIPER_P_CONNECTIONS = SuccessViperPConnections,
                SUCCESS_VIPER_X_CONNECTIONS = SuccessViperXConnections,
                SUCCESS_S700V2_P_CONNECTIONS = SuccessS700V2PConnections,
                SUCCESS_S700V2_X_CONNECTIONS = SuccessS700V2XConnections,
                SUCCESS_S700V1_P_CONNECTIONS = SuccessS700V1PConnections,
                SUCCESS_S700V1_X_CONNECTIONS = SuccessS700V1XConnections,
                UNSUCCESS_VIPER_P_CONNECTIONS = UnSuccessViperPConnections,
                UNSUCCESS_VIPER_X_CONNECTIONS = UnSuccessViperXConnections,
                UNSUCCESS_S700V2_P_CONNECTIONS = UnSuccessS700V2PConnections,
                UNSUCCESS_S700V2_X_CONNECTIONS = UnSuccessS700V2XConnections,
                UNSUCCESS_S700V1_P_CONNECTIONS = UnSuccessS700V1PConnections,
                UNSUCCESS_S700V1_X_CONNECTIONS = UnSuccessS700V1XConnections,
                DontShowE800AlertDialogAgain = ShowE800AlertDialog,

                IsShakeToLogEnabled = IsShakeToLogEnabled,
                RunMode = RunMode,
                LogLevel = LogLevel,
                ViperGameCustomEQs = ViperGameCustomEQs,
                ViperStreamCustomEQs = ViperStreamCustomEQs,
                ViperLEDColors = ViperLEDColors,
                S700v2GameCustomEQNames = S700v2GameCustomEQNames,

            }, Formatting.Indented);

            Logger.T($"PersistentState.WriteToDisk: {data}");

            // Uses the manager set in Initialize, so Save before Initialize has no manager to
            // write with.
            PersistentState.Instance.FilesystemManager.WriteUTF8LocalFile(FILENAME, data);
        }

        public override string ToString()
        {
            // Shows only the version and build strings.
            return $"<{this.GetType().Name}>: LastUsedVersionString: {this.LastUsedVersionString}, LastUsedBuildString: {this.LastUsedBuildString}";
        }
    }
}
