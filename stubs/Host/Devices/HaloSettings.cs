// Stand-in: the settings a simulated Halo headset keeps (what a real Halo X/P headset stores and reports
// in its GET_DEVICE_SETTINGS reply), its EQ per audio path (basic preset, live N-band values, ten saved
// N-band presets) and the bytes it answers with. Public so a test can set the headset up and read back
// what the app wrote; this is the stand-in's API, not the product's.
using System;
using System.Collections.Generic;
using System.Linq;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;
using HaloSettingsReply = RENNONOR.Core.Products.Halo.IOMessages.DIAG.GetSettingsIncomingMessage;
using HaloNBandPresetReply = RENNONOR.Core.Products.Halo.IOMessages.DIAGNBand.GetNBandEQPresetIncomingMessage;
using DIAG = RENNONOR.Core.Products.IOMessages.DIAG.Constants;

namespace RENNONOR.Host.Platform.Devices
{
    /// <summary>
    /// A saved N-band preset slot: a name (empty when the slot is unused) and ten band values
    /// (31.5 Hz first, 0 to 100, 50 flat).
    /// </summary>
    public class HaloNBandPreset
    {
        public const int BAND_COUNT = 10;
        public const byte FLAT = 50;

        public HaloNBandPreset()
        {
            Name = string.Empty;
            Values = Flat();
        }

        public HaloNBandPreset(string name, byte[] values)
        {
            Name = name ?? string.Empty;
            Values = (byte[])values.Clone();
        }

        public string Name { get; set; }

        public byte[] Values { get; set; }

        public bool IsEmpty => string.IsNullOrEmpty(Name);

        public static byte[] Flat()
        {
            return Enumerable.Repeat(FLAT, BAND_COUNT).ToArray();
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}", IsEmpty ? "<empty>" : Name, string.Join(",", Values));
        }
    }

    /// <summary>
    /// The EQ of one audio path.
    /// </summary>
    public class HaloAudioPathSettings
    {
        public const int SAVED_PRESET_COUNT = 10;

        /// <summary>
        /// Basic preset numbers 0 to 3 are built in, 4 is the custom/unsaved slot, 5 to 14 name the
        /// saved N-band slots 0 to 9 (the *_BASIC_EQ enums).
        /// </summary>
        public const byte CUSTOM_PRESET = 4;
        public const byte FIRST_SAVED_PRESET = 5;

        public HaloAudioPathSettings(Constants.AUDIO_PATH path)
        {
            Path = path;
            SavedPresets = new HaloNBandPreset[SAVED_PRESET_COUNT];
            RestoreDefaults();
        }

        public Constants.AUDIO_PATH Path { get; }

        public Constants.EQ_MODE EQMode { get; set; }

        /// <summary>
        /// The selected basic preset, a value of the path's *_BASIC_EQ enum.
        /// </summary>
        public byte BasicPreset { get; set; }

        public byte TrebleBoostLevel { get; set; }

        public byte BassBoostLevel { get; set; }

        public byte DialogBoostLevel { get; set; }

        /// <summary>
        /// The live EQ: the index the device reports with it (the saved slot or basic preset last
        /// selected) and the ten band values.
        /// </summary>
        public byte ActivePresetIndex { get; set; }

        public byte[] ActiveValues { get; set; }

        public HaloNBandPreset[] SavedPresets { get; }

        public void RestoreDefaults()
        {
            EQMode = Constants.EQ_MODE.BASIC;
            BasicPreset = 0;
            TrebleBoostLevel = 0;
            BassBoostLevel = 0;
            DialogBoostLevel = 0;
            ActivePresetIndex = 0;
            ActiveValues = BuiltInPresetValues(Path, 0);
            for (int i = 0; i < SAVED_PRESET_COUNT; i++)
            {
                SavedPresets[i] = new HaloNBandPreset();
            }
        }

        /// <summary>
        /// Band values of the built-in basic presets (0 to 3); null for any other number.
        /// </summary>
        public static byte[] BuiltInPresetValues(Constants.AUDIO_PATH path, byte preset)
        {
            if (preset >= CUSTOM_PRESET)
            {
                return null;
            }
            if (preset == 0)
            {
                // SIGNATURE_SOUND on every path.
                return HaloNBandPreset.Flat();
            }
            switch (path)
            {
                case Constants.AUDIO_PATH.MIC:
                    switch (preset)
                    {
                        case 1: return new byte[] { 58, 58, 56, 54, 52, 50, 50, 50, 50, 50 };  // FULL
                        case 2: return new byte[] { 40, 42, 45, 48, 50, 55, 60, 62, 60, 55 };  // CLARITY
                        default: return new byte[] { 52, 52, 52, 50, 50, 48, 46, 44, 42, 40 }; // SMOOTH
                    }
                case Constants.AUDIO_PATH.CHAT:
                    // CHAT_BASIC_EQ has SIGNATURE_SOUND and a HOLDER slot only.
                    return HaloNBandPreset.Flat();
                default:
                    switch (preset)
                    {
                        case 1: return new byte[] { 75, 70, 62, 55, 50, 50, 50, 50, 50, 50 };  // BASS_BOOST
                        case 2: return new byte[] { 72, 66, 58, 52, 50, 50, 54, 60, 66, 70 };  // BASS_AND_TREBLE_BOOST
                        default: return new byte[] { 45, 45, 48, 52, 60, 64, 62, 55, 50, 48 }; // VOCAL_BOOST
                    }
            }
        }

        /// <summary>
        /// GET_ACTIVE_NBAND_EQ_VALUES / SET_BASIC_EQ_PRESET reply: [path, index, ten values].
        /// </summary>
        public byte[] ActiveValuesPayload()
        {
            byte[] payload = new byte[2 + HaloNBandPreset.BAND_COUNT];
            payload[0] = (byte)Path;
            payload[1] = ActivePresetIndex;
            Array.Copy(ActiveValues, 0, payload, 2, HaloNBandPreset.BAND_COUNT);
            return payload;
        }

        /// <summary>
        /// GET_SAVED_NBAND_EQ_PRESET reply: [path, index, ten values, name in 32 zero-padded ASCII
        /// bytes]; an index past the ten slots reads as an unused slot.
        /// </summary>
        public byte[] SavedPresetPayload(byte index)
        {
            var preset = index < SAVED_PRESET_COUNT ? SavedPresets[index] : new HaloNBandPreset();
            byte[] payload = new byte[HaloNBandPresetReply.NAME_INDEX + Constants.CUSTOM_EQ_NAME_LENGTH];
            payload[HaloNBandPresetReply.PATH_INDEX] = (byte)Path;
            payload[HaloNBandPresetReply.INDEX_INDEX] = index;
            Array.Copy(preset.Values, 0, payload, HaloNBandPresetReply.VALUES_INDEX, HaloNBandPreset.BAND_COUNT);
            byte[] name = System.Text.Encoding.ASCII.GetBytes(preset.Name);
            Array.Copy(name, 0, payload, HaloNBandPresetReply.NAME_INDEX, Math.Min(name.Length, Constants.CUSTOM_EQ_NAME_LENGTH));
            return payload;
        }
    }

    public class HaloSettings
    {
        readonly Dictionary<Constants.AUDIO_PATH, HaloAudioPathSettings> _paths = new Dictionary<Constants.AUDIO_PATH, HaloAudioPathSettings>();

        readonly HaloModel _model;

        public HaloSettings(HaloModel model = HaloModel.HaloX)
        {
            _model = model;
            foreach (Constants.AUDIO_PATH path in Enum.GetValues(typeof(Constants.AUDIO_PATH)))
            {
                _paths[path] = new HaloAudioPathSettings(path);
            }
            BatteryPercentage = 80;
            BatteryCharging = false;
            ConsoleRadioLinkActive = true;
            TXState = Constants.TX_STATE.PC;
            RestoreDefaults();
        }

        /// <summary>
        /// Taken while a request is applied, so a reader sees a whole change.
        /// </summary>
        public object SyncRoot { get; } = new object();

        #region GET_DEVICE_SETTINGS fields (GetSettingsIncomingMessage)

        public byte GameVolume { get; set; }
        public byte ChatBoostVolume { get; set; }
        public byte BatteryPercentage { get; set; }
        public bool BatteryCharging { get; set; }
        public bool MicMuteEnabled { get; set; }
        public bool ChatBoostEnabled { get; set; }
        public bool SHHEnabled { get; set; }
        public byte SHHLevel { get; set; }
        public byte MicMonitorLevel { get; set; }
        public bool MicMonitorEnabled { get; set; }
        public byte TonesLevel { get; set; }
        public byte VoicePromptsLevel { get; set; }
        public byte MasterVolume { get; set; }

        /// <summary>
        /// Whether the transmitter and the headset hear each other over the radio. A transmitter
        /// whose link is down cannot relay anything to the headset.
        /// </summary>
        public bool ConsoleRadioLinkActive { get; set; }

        public bool MicNoiseGateEnabled { get; set; }

        /// <summary>
        /// Minutes.
        /// </summary>
        public byte AutoShutoffTime { get; set; }

        public Constants.REMAPPABLE_ENCODER_FUNCTION RemappedConsoleModeEncoderFunction { get; set; }
        public Constants.REMAPPABLE_ENCODER_FUNCTION RemappedPCModeEncoderFunction { get; set; }
        public Constants.REMAPPABLE_BUTTON_FUNCTION RemappedConsoleModeButtonFunction { get; set; }
        public Constants.REMAPPABLE_BUTTON_FUNCTION RemappedPCModeButtonFunction { get; set; }
        public Constants.TX_STATE TXState { get; set; }
        public bool ANCEnabled { get; set; }
        public byte ANCLevel { get; set; }
        public byte MicSensitivityLevel { get; set; }
        public byte MicNoiseGateThreshold { get; set; }
        public Constants.SHH_PRESET SHHPreset { get; set; }

        /// <summary>
        /// The boosts the settings reply carries are the game path's.
        /// </summary>
        public byte TrebleBoostLevel { get => Game.TrebleBoostLevel; set => Game.TrebleBoostLevel = value; }
        public byte BassBoostLevel { get => Game.BassBoostLevel; set => Game.BassBoostLevel = value; }
        public byte DialogBoostLevel { get => Game.DialogBoostLevel; set => Game.DialogBoostLevel = value; }

        public Constants.EQ_MODE GameEQMode { get => Game.EQMode; set => Game.EQMode = value; }
        public Constants.GAME_BASIC_EQ GameBasicPreset { get => (Constants.GAME_BASIC_EQ)Game.BasicPreset; set => Game.BasicPreset = (byte)value; }
        public Constants.EQ_MODE MicEQMode { get => Mic.EQMode; set => Mic.EQMode = value; }
        public Constants.MIC_BASIC_EQ MicBasicPreset { get => (Constants.MIC_BASIC_EQ)Mic.BasicPreset; set => Mic.BasicPreset = (byte)value; }
        public Constants.EQ_MODE BluetoothEQMode { get => Bluetooth.EQMode; set => Bluetooth.EQMode = value; }
        public Constants.BLUETOOTH_BASIC_EQ BluetoothBasicPreset { get => (Constants.BLUETOOTH_BASIC_EQ)Bluetooth.BasicPreset; set => Bluetooth.BasicPreset = (byte)value; }

        public byte GameChatMixLevel { get; set; }

        #endregion

        #region EQ per audio path

        public HaloAudioPathSettings Game => _paths[Constants.AUDIO_PATH.GAME];
        public HaloAudioPathSettings Mic => _paths[Constants.AUDIO_PATH.MIC];
        public HaloAudioPathSettings Bluetooth => _paths[Constants.AUDIO_PATH.BLUETOOTH];
        public HaloAudioPathSettings Chat => _paths[Constants.AUDIO_PATH.CHAT];

        /// <summary>
        /// null for a byte that names no audio path.
        /// </summary>
        public HaloAudioPathSettings Path(byte path)
        {
            HaloAudioPathSettings settings;
            return _paths.TryGetValue((Constants.AUDIO_PATH)path, out settings) ? settings : null;
        }

        #endregion

        /// <summary>
        /// The factory settings (FACTORY_RESET); the battery, the radio link and the transmitter state
        /// are not settings and stay.
        /// </summary>
        public void RestoreDefaults()
        {
            lock (SyncRoot)
            {
                GameVolume = 70;
                ChatBoostVolume = 50;
                MicMuteEnabled = false;
                ChatBoostEnabled = false;
                SHHEnabled = false;
                SHHLevel = 50;
                MicMonitorLevel = 50;
                MicMonitorEnabled = false;
                TonesLevel = 5; // steps of 10 and 7, as the Core's TonesLevelSetting and VoicePromptsLevelSetting take them
                VoicePromptsLevel = 4;
                MasterVolume = 70;
                MicNoiseGateEnabled = false;
                AutoShutoffTime = 30;
                // Functions the model's own screens list (the first each lists).
                RemappedConsoleModeEncoderFunction = _model == HaloModel.HaloX ? Constants.REMAPPABLE_ENCODER_FUNCTION.DISABLED : Constants.REMAPPABLE_ENCODER_FUNCTION.OFF;
                RemappedPCModeEncoderFunction = RemappedConsoleModeEncoderFunction;
                RemappedConsoleModeButtonFunction = _model == HaloModel.HaloX ? Constants.REMAPPABLE_BUTTON_FUNCTION.DISABLED : Constants.REMAPPABLE_BUTTON_FUNCTION.OFF;
                RemappedPCModeButtonFunction = RemappedConsoleModeButtonFunction;
                ANCEnabled = false;
                ANCLevel = 50;
                MicSensitivityLevel = 50;
                MicNoiseGateThreshold = 50;
                SHHPreset = Constants.SHH_PRESET.LEGACY;
                GameChatMixLevel = 50;
                foreach (var path in _paths.Values)
                {
                    path.RestoreDefaults();
                }
            }
        }

        /// <summary>
        /// The GET_DEVICE_SETTINGS reply payload (59 bytes), each field at its
        /// GetSettingsIncomingMessage *_INDEX.
        /// </summary>
        public byte[] SettingsPayload()
        {
            lock (SyncRoot)
            {
                byte[] p = new byte[DIAG.INCOMING_MESSAGE_PAYLOAD_SIZE];
                p[HaloSettingsReply.GAME_VOLUME_INDEX] = GameVolume;
                p[HaloSettingsReply.CHAT_BOOST_VOLUME_INDEX] = ChatBoostVolume;
                p[HaloSettingsReply.BATTERY_PERCENTAGE_INDEX] = BatteryPercentage;
                p[HaloSettingsReply.BATTERY_CHARGING_INDEX] = Flag(BatteryCharging);
                p[HaloSettingsReply.MIC_MUTE_ENABLED_INDEX] = Flag(MicMuteEnabled);
                p[HaloSettingsReply.CHAT_BOOST_ENABLED_INDEX] = Flag(ChatBoostEnabled);
                p[HaloSettingsReply.SHH_ENABLED_INDEX] = Flag(SHHEnabled);
                p[HaloSettingsReply.SHH_LEVEL_INDEX] = SHHLevel;
                p[HaloSettingsReply.MIC_MONITOR_LEVEL_INDEX] = MicMonitorLevel;
                p[HaloSettingsReply.MIC_MONITOR_ENABLED_INDEX] = Flag(MicMonitorEnabled);
                p[HaloSettingsReply.TONES_LEVEL_INDEX] = TonesLevel;
                p[HaloSettingsReply.VOICE_PROMPTS_LEVEL_INDEX] = VoicePromptsLevel;
                p[HaloSettingsReply.MASTER_VOLUME_INDEX] = MasterVolume;
                p[HaloSettingsReply.CONSOLE_RADIO_LINK_ACTIVE_INDEX] = Flag(ConsoleRadioLinkActive);
                p[HaloSettingsReply.MIC_NOISE_GATE_ENABLED_INDEX] = Flag(MicNoiseGateEnabled);
                p[HaloSettingsReply.AUTO_SHUTOFF_TIME_INDEX] = AutoShutoffTime;
                p[HaloSettingsReply.REMAPPED_CONSOLE_MODE_ENCODER_FUNCTION_INDEX] = (byte)RemappedConsoleModeEncoderFunction;
                p[HaloSettingsReply.REMAPPED_PC_MODE_ENCODER_FUNCTION_INDEX] = (byte)RemappedPCModeEncoderFunction;
                p[HaloSettingsReply.REMAPPED_CONSOLE_MODE_BUTTON_FUNCTION_INDEX] = (byte)RemappedConsoleModeButtonFunction;
                p[HaloSettingsReply.REMAPPED_PC_MODE_BUTTON_FUNCTION_INDEX] = (byte)RemappedPCModeButtonFunction;
                p[HaloSettingsReply.TX_STATE_INDEX] = (byte)TXState;
                p[HaloSettingsReply.ANC_ENABLED_INDEX] = Flag(ANCEnabled);
                p[HaloSettingsReply.ANC_LEVEL_INDEX] = ANCLevel;
                p[HaloSettingsReply.MIC_SENSITIVITY_LEVEL_INDEX] = MicSensitivityLevel;
                p[HaloSettingsReply.MIC_NOISE_GATE_THRESHOLD_INDEX] = MicNoiseGateThreshold;
                p[HaloSettingsReply.SHH_PRESET_INDEX] = (byte)SHHPreset;
                p[HaloSettingsReply.TREBLE_BOOST_LEVEL_INDEX] = TrebleBoostLevel;
                p[HaloSettingsReply.BASS_BOOST_LEVEL_INDEX] = BassBoostLevel;
                p[HaloSettingsReply.DIALOG_BOOST_LEVEL_INDEX] = DialogBoostLevel;
                p[HaloSettingsReply.GAME_EQ_MODE_INDEX] = (byte)GameEQMode;
                p[HaloSettingsReply.GAME_BASIC_PRESET_INDEX] = (byte)GameBasicPreset;
                p[HaloSettingsReply.MIC_EQ_MODE_INDEX] = (byte)MicEQMode;
                p[HaloSettingsReply.MIC_BASIC_PRESET_INDEX] = (byte)MicBasicPreset;
                p[HaloSettingsReply.BLUETOOTH_EQ_MODE_INDEX] = (byte)BluetoothEQMode;
                p[HaloSettingsReply.BLUETOOTH_BASIC_PRESET_INDEX] = (byte)BluetoothBasicPreset;
                p[HaloSettingsReply.GAME_CHAT_MIX_LEVEL_INDEX] = GameChatMixLevel;
                return p;
            }
        }

        static byte Flag(bool value)
        {
            return (byte)(value ? 0x01 : 0x00);
        }
    }
}
