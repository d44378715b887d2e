// Stand-in: the settings a simulated S700v2 headset keeps (S700v2 P/X, Quick7 MXP, Quick7 MPP): what the
// real headset stores and reports in its settings reply (007 S700v2 Get700v2SettingsIncomingMessage /
// GetMPPSettingsIncomingMessage), its stored custom game EQ and its remap slots, and the bytes it answers
// with. Public so a test can set the headset up and read back what the app wrote; this is the stand-in's
// API, not the product's.
using System;
using RENNONOR.Core.Products.S700v2;
using S700v2Reply = RENNONOR.Core.Products.S700v2.IOMessages.DIAG.Get700v2SettingsIncomingMessage;
using MPPReply = RENNONOR.Core.Products.S700v2.IOMessages.DIAG.GetMPPSettingsIncomingMessage;
using S700v2DIAG = RENNONOR.Core.Products.S700v2.IOMessages.DIAG.Constants;
using DIAG = RENNONOR.Core.Products.IOMessages.DIAG.Constants;

namespace RENNONOR.Host.Platform.Devices
{
    /// <summary>
    /// Three serialized game EQ bands (GamePresetSetting's form: 0 to 6 boost, 255 down to 250
    /// cut, 0 flat).
    /// </summary>
    public class S700v2CustomEQ
    {
        public S700v2CustomEQ(byte low, byte mid, byte high)
        {
            Low = low;
            Mid = mid;
            High = high;
        }

        public byte Low { get; }
        public byte Mid { get; }
        public byte High { get; }

        /// <summary>
        /// A band byte the headset can play: up to 6 steps of boost or of cut.
        /// </summary>
        public static bool IsValidBand(byte band) => band <= 6 || band >= 250;

        public override string ToString() => string.Format("low {0}, mid {1}, high {2}", Low, Mid, High);
    }

    public class S700v2Settings
    {
        public const byte INDEX_MAX = 31;
        public const byte SHH_LEVEL_MAX = 100;
        public const byte MIC_MONITOR_LEVEL_MAX = 16;
        public const byte ATTENUATION_MAX = 127;

        /// <summary>
        /// Slot 0 holds the S700v2's single remap; an MPP keeps one slot per transmitter mode (1 to
        /// 3, numbered as its TX state).
        /// </summary>
        public const int REMAP_SLOT_COUNT = 4;

        public S700v2Settings()
        {
            RestoreDefaults();
        }

        /// <summary>
        /// Taken while a request is answered; a test that changes several values at once may take it
        /// too.
        /// </summary>
        public object SyncRoot { get; } = new object();

        public byte BatteryPercent { get; set; }
        public bool BatteryCharging { get; set; }
        public bool ConsoleConnected { get; set; }
        public byte GameIndex { get; set; }
        public byte ChatIndex { get; set; }
        public byte MasterVolume { get; set; }
        public bool SHHEnabled { get; set; }
        public byte SHHLevel { get; set; }
        public bool MicMonitorEnabled { get; set; }
        public byte MicMonitorLevel { get; set; }
        public bool ChatBoostEnabled { get; set; }
        public bool MicNoiseGateEnabled { get; set; }

        /// <summary>
        /// dB of attenuation (0 loudest, 127 quietest).
        /// </summary>
        public byte VoicePromptsLevel { get; set; }

        /// <summary>
        /// dB of attenuation (0 loudest, 127 quietest).
        /// </summary>
        public byte TonesLevel { get; set; }

        public GAME_PRESET_MODE GamePresetMode { get; set; }

        /// <summary>
        /// The custom EQ stored in slot 1; null until one is stored.
        /// </summary>
        public S700v2CustomEQ StoredCustomEQ { get; set; }

        /// <summary>
        /// The last "EQs available" byte that came with a stored custom EQ.
        /// </summary>
        public byte NumEQsAvailable { get; set; }

        /// <summary>
        /// The EQ being previewed (played, not kept); null when none was previewed.
        /// </summary>
        public S700v2CustomEQ PreviewCustomEQ { get; set; }

        /// <summary>
        /// Encoder and button functions per remap slot (the enum bytes).
        /// </summary>
        public byte[] EncoderFunctions { get; private set; }
        public byte[] ButtonFunctions { get; private set; }

        /// <summary>
        /// MPP only: the transmitter state in the common numbering (0 disconnected, 1 PC, 2
        /// console); the reply shifts it on firmware 1.0.7 and later.
        /// </summary>
        public S700v2DIAG.TX_STATE TXState { get; set; }

        public void RestoreDefaults()
        {
            BatteryPercent = 80;
            BatteryCharging = false;
            ConsoleConnected = true;
            GameIndex = 20;
            ChatIndex = 15;
            MasterVolume = 24;
            SHHEnabled = false;
            SHHLevel = 50;
            MicMonitorEnabled = true;
            MicMonitorLevel = 8;
            ChatBoostEnabled = false;
            MicNoiseGateEnabled = false;
            VoicePromptsLevel = 6;
            TonesLevel = 6;
            GamePresetMode = GAME_PRESET_MODE.SIGNATURE_SOUND;
            StoredCustomEQ = null;
            NumEQsAvailable = 0;
            PreviewCustomEQ = null;
            EncoderFunctions = new byte[REMAP_SLOT_COUNT];
            ButtonFunctions = new byte[REMAP_SLOT_COUNT];
            TXState = S700v2DIAG.TX_STATE.PC;
        }

        /// <summary>
        /// The settings reply: the S700v2 fields, and for an MPP the raw TX state and the functions
        /// of the PC and console slots.
        /// </summary>
        public byte[] SettingsPayload(bool mpp, bool fw107)
        {
            byte[] payload = new byte[DIAG.INCOMING_MESSAGE_PAYLOAD_SIZE];
            payload[S700v2Reply.BATTERY_PERCENT_INDEX] = BatteryPercent;
            payload[S700v2Reply.BATTERY_CHARGING_INDEX] = Flag(BatteryCharging);
            payload[S700v2Reply.CONSOLE_CONNECTED_INDEX] = Flag(ConsoleConnected);
            payload[S700v2Reply.GAME_INDEX_INDEX] = GameIndex;
            payload[S700v2Reply.CHAT_INDEX_INDEX] = ChatIndex;
            payload[S700v2Reply.MASTER_VOLUME_INDEX] = MasterVolume;
            payload[S700v2Reply.SHH_ENABLED_INDEX] = Flag(SHHEnabled);
            payload[S700v2Reply.SHH_LEVEL_INDEX] = SHHLevel;
            payload[S700v2Reply.MIC_MONITOR_ENABLED_INDEX] = Flag(MicMonitorEnabled);
            payload[S700v2Reply.MIC_MONITOR_LEVEL_INDEX] = MicMonitorLevel;
            payload[S700v2Reply.CHAT_BOOST_ENABLED_INDEX] = Flag(ChatBoostEnabled);
            payload[S700v2Reply.REMAPPABLE_ENCODER_FUNCTION_INDEX] = EncoderFunctions[S700v2DIAG.REMAP_SLOT_DEFAULT];
            payload[S700v2Reply.REMAPPABLE_BUTTON_FUNCTION_INDEX] = ButtonFunctions[S700v2DIAG.REMAP_SLOT_DEFAULT];
            payload[S700v2Reply.MIC_NOISE_GATE_ENABLED_INDEX] = Flag(MicNoiseGateEnabled);
            payload[S700v2Reply.VOICE_PROMPTS_LEVEL_INDEX] = VoicePromptsLevel;
            payload[S700v2Reply.TONES_LEVEL_INDEX] = TonesLevel;
            payload[S700v2Reply.GAME_PRESET_MODE_INDEX] = (byte)GamePresetMode;
            if (StoredCustomEQ != null)
            {
                payload[S700v2Reply.NUM_GAME_CUSTOM_EQS_INDEX] = 1;
                payload[S700v2Reply.GAME_CUSTOM_EQ1_LOW_INDEX] = StoredCustomEQ.Low;
                payload[S700v2Reply.GAME_CUSTOM_EQ1_MID_INDEX] = StoredCustomEQ.Mid;
                payload[S700v2Reply.GAME_CUSTOM_EQ1_HIGH_INDEX] = StoredCustomEQ.High;
            }
            if (mpp)
            {
                payload[MPPReply.TX_STATE_INDEX] = RawTXState(fw107);
                payload[MPPReply.PC_MODE_ENCODER_FUNCTION_INDEX] = EncoderFunctions[PCSlot(fw107)];
                payload[MPPReply.CONSOLE_MODE_ENCODER_FUNCTION_INDEX] = EncoderFunctions[ConsoleSlot(fw107)];
                payload[MPPReply.PC_MODE_BUTTON_FUNCTION_INDEX] = ButtonFunctions[PCSlot(fw107)];
                payload[MPPReply.CONSOLE_MODE_BUTTON_FUNCTION_INDEX] = ButtonFunctions[ConsoleSlot(fw107)];
            }
            return payload;
        }

        /// <summary>
        /// The MPP's remap slot of a transmitter mode is that mode's raw TX state.
        /// </summary>
        public static int PCSlot(bool fw107) => fw107 ? (int)S700v2DIAG.IO_TX_STATE_MPP_107.PC : (int)S700v2DIAG.IO_TX_STATE_COMMON.PC;

        public static int ConsoleSlot(bool fw107) => fw107 ? (int)S700v2DIAG.IO_TX_STATE_MPP_107.CONSOLE : (int)S700v2DIAG.IO_TX_STATE_COMMON.CONSOLE;

        byte RawTXState(bool fw107)
        {
            switch (TXState)
            {
                case S700v2DIAG.TX_STATE.PC:
                    return fw107 ? (byte)S700v2DIAG.IO_TX_STATE_MPP_107.PC : (byte)S700v2DIAG.IO_TX_STATE_COMMON.PC;
                case S700v2DIAG.TX_STATE.CONSOLE:
                    return fw107 ? (byte)S700v2DIAG.IO_TX_STATE_MPP_107.CONSOLE : (byte)S700v2DIAG.IO_TX_STATE_COMMON.CONSOLE;
                default:
                    return fw107 ? (byte)S700v2DIAG.IO_TX_STATE_MPP_107.DISCONNECTED_1 : (byte)S700v2DIAG.IO_TX_STATE_COMMON.DISCONNECTED;
            }
        }

        static byte Flag(bool value) => (byte)(value ? 1 : 0);
    }
}
