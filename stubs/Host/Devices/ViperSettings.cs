// Stand-in: the settings a simulated Viper X / Viper P amp keeps (what a real one stores and reports in
// its GET_SETTINGS reply), the custom EQs and LED colours it was sent (by their name keys) and the bytes
// it answers with. Public so a test can set the amp up and read back what the app wrote; this is the
// stand-in's API, not the product's.
using System.Collections.Generic;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Viper;
using ViperSettingsReply = RENNONOR.Core.Products.Viper.IOMessages.DIAG.GetSettingsIncomingMessage;
using DIAG = RENNONOR.Core.Products.IOMessages.DIAG.Constants;

namespace RENNONOR.Host.Platform.Devices
{
    /// <summary>
    /// A custom EQ as the amp receives it: three bands (0 to 64, 32 flat) and the name key the app
    /// gave it (0 for an unsaved preview).
    /// </summary>
    public class ViperCustomEQ
    {
        public const byte MAX_BAND = 64;

        public ViperCustomEQ(byte low, byte mid, byte high, byte nameKey)
        {
            Low = low;
            Mid = mid;
            High = high;
            NameKey = nameKey;
        }

        public byte Low { get; }
        public byte Mid { get; }
        public byte High { get; }
        public byte NameKey { get; }

        public override string ToString()
        {
            return string.Format("key 0x{0:X2}: {1}/{2}/{3}", NameKey, Low, Mid, High);
        }
    }

    /// <summary>
    /// An LED colour as the amp receives it: 0 to 255 a channel and the app's name key (0 for a
    /// built-in or preview colour).
    /// </summary>
    public class ViperLEDColor
    {
        public ViperLEDColor(byte r, byte g, byte b, byte nameKey)
        {
            R = r;
            G = g;
            B = b;
            NameKey = nameKey;
        }

        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
        public byte NameKey { get; }

        public override string ToString()
        {
            return string.Format("key 0x{0:X2}: #{1:X2}{2:X2}{3:X2}", NameKey, R, G, B);
        }
    }

    /// <summary>
    /// The preset of one audio path (game or stream): a built-in mode, or CUSTOM_EQ with the custom
    /// EQ that is live.
    /// </summary>
    public class ViperPresetState
    {
        readonly Dictionary<byte, ViperCustomEQ> _saved = new Dictionary<byte, ViperCustomEQ>();

        public ViperPresetState()
        {
            Mode = AUDIO_PRESET_MODE.PURE;
        }

        public AUDIO_PRESET_MODE Mode { get; set; }

        /// <summary>
        /// The live custom EQ while Mode is CUSTOM_EQ, else null.
        /// </summary>
        public ViperCustomEQ CustomEQ { get; private set; }

        /// <summary>
        /// Every named custom EQ the amp was sent, by name key.
        /// </summary>
        public IReadOnlyDictionary<byte, ViperCustomEQ> SavedCustomEQs => _saved;

        public byte CustomEQNameKey => Mode == AUDIO_PRESET_MODE.CUSTOM_EQ && CustomEQ != null ? CustomEQ.NameKey : (byte)0;

        public void SelectMode(AUDIO_PRESET_MODE mode)
        {
            Mode = mode;
            CustomEQ = null;
        }

        public void SelectCustomEQ(ViperCustomEQ eq)
        {
            Mode = AUDIO_PRESET_MODE.CUSTOM_EQ;
            CustomEQ = eq;
            if (eq.NameKey != 0)
            {
                _saved[eq.NameKey] = eq;
            }
        }

        public override string ToString()
        {
            return Mode == AUDIO_PRESET_MODE.CUSTOM_EQ ? string.Format("{0} ({1})", Mode, CustomEQ) : Mode.ToString();
        }
    }

    public class ViperSettings
    {
        readonly Dictionary<byte, ViperLEDColor> _ledColors = new Dictionary<byte, ViperLEDColor>();

        public ViperSettings(MCU_MODE mcuMode, ViperLEDColor builtInColor)
        {
            MCUMode = mcuMode;
            LEDColor = builtInColor;
            Game = new ViperPresetState();
            Stream = new ViperPresetState();
            MicMonitorLevel = 5;
            TonesLevel = 5;
            GameChatMix = 50;
            VoicePromptsLevel = 4;
            StreamOutGameLevel = 8;
            StreamOutMicLevel = 8;
            LEDMode = LED_MODE.NORMAL;
            LEDBrightness = 10;
            SurroundPresetMode = SURROUND_PRESET_MODE.GAME;
        }

        /// <summary>
        /// Taken while a request is applied, so a reader sees a whole change.
        /// </summary>
        public object SyncRoot { get; } = new object();

        #region GET_SETTINGS fields (Viper GetSettingsIncomingMessage)

        public byte MicMonitorLevel { get; set; }
        public byte TonesLevel { get; set; }
        public bool SHHEnabled { get; set; }
        public byte GameChatMix { get; set; }
        public byte VoicePromptsLevel { get; set; }
        public bool ChatBoostEnabled { get; set; }
        public bool MicNoiseGateEnabled { get; set; }
        public byte StreamOutGameLevel { get; set; }
        public byte StreamOutMicLevel { get; set; }
        public MCU_MODE MCUMode { get; set; }
        public LED_MODE LEDMode { get; set; }
        public byte LEDBrightness { get; set; }
        public SURROUND_PRESET_MODE SurroundPresetMode { get; set; }

        public ViperPresetState Game { get; }
        public ViperPresetState Stream { get; }

        /// <summary>
        /// The colour the LEDs show.
        /// </summary>
        public ViperLEDColor LEDColor { get; private set; }

        #endregion

        /// <summary>
        /// Every named LED colour the amp was sent, by name key.
        /// </summary>
        public IReadOnlyDictionary<byte, ViperLEDColor> SavedLEDColors => _ledColors;

        public void SelectLEDColor(ViperLEDColor color)
        {
            LEDColor = color;
            if (color.NameKey != 0)
            {
                _ledColors[color.NameKey] = color;
            }
        }

        /// <summary>
        /// The GET_SETTINGS reply payload (59 bytes), each field at its GetSettingsIncomingMessage
        /// *_INDEX.
        /// </summary>
        public byte[] SettingsPayload()
        {
            lock (SyncRoot)
            {
                byte[] p = new byte[DIAG.INCOMING_MESSAGE_PAYLOAD_SIZE];
                p[ViperSettingsReply.MIC_MONITOR_LEVEL_INDEX] = MicMonitorLevel;
                p[ViperSettingsReply.TONES_LEVEL_INDEX] = TonesLevel;
                p[ViperSettingsReply.SHH_ENABLED_INDEX] = Flag(SHHEnabled);
                p[ViperSettingsReply.GAME_CHAT_MIX_INDEX] = GameChatMix;
                p[ViperSettingsReply.VOICE_PROMPTS_LEVEL_INDEX] = VoicePromptsLevel;
                p[ViperSettingsReply.CHAT_BOOST_ENABLED_INDEX] = Flag(ChatBoostEnabled);
                p[ViperSettingsReply.MIC_NOISE_GATE_ENABLED_INDEX] = Flag(MicNoiseGateEnabled);
                p[ViperSettingsReply.STREAM_OUT_GAME_LEVEL_INDEX] = StreamOutGameLevel;
                p[ViperSettingsReply.STREAM_OUT_MIC_LEVEL_INDEX] = StreamOutMicLevel;
                p[ViperSettingsReply.MCU_MODE_INDEX] = (byte)MCUMode;
                p[ViperSettingsReply.LED_MODE_INDEX] = (byte)LEDMode;
                p[ViperSettingsReply.LED_BRIGHTNESS_INDEX] = LEDBrightness;
                p[ViperSettingsReply.SURROUND_PRESET_MODE_INDEX] = (byte)SurroundPresetMode;
                p[ViperSettingsReply.GAME_PRESET_MODE_INDEX] = (byte)Game.Mode;
                p[ViperSettingsReply.GAME_CUSTOM_EQ_NAME_KEY_INDEX] = Game.CustomEQNameKey;
                p[ViperSettingsReply.STREAM_PRESET_MODE_INDEX] = (byte)Stream.Mode;
                p[ViperSettingsReply.STREAM_CUSTOM_EQ_NAME_KEY_INDEX] = Stream.CustomEQNameKey;
                p[ViperSettingsReply.LED_COLOR_NAME_KEY_INDEX] = LEDColor.NameKey;
                return p;
            }
        }

        static byte Flag(bool value)
        {
            return (byte)(value ? 0x01 : 0x00);
        }
    }
}
