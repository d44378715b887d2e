// Stand-in for a first-generation Stealth 700 headset (S700v1, PlayStation or Xbox model) on USB (vendor
// HID, VID 0x10F5): a simulated headset that keeps its settings (S700v1Settings) and answers every request
// the S700v1 messages send (007 Products/S700v1/IOMessages/DIAG: every request under command 0xA1, told
// apart by its sub-command) and the generic firmware version request. A value the headset cannot take (a
// level out of range, a preset it does not have, a surround mode on the Xbox model) is answered with a
// failure status and changes nothing.
using System;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using HaloConstants = RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using S700v1DIAG = RENNONOR.Core.Products.S700v1.IOMessages.DIAG.Constants;
using S700v1Reply = RENNONOR.Core.Products.S700v1.IOMessages.DIAG.GetSettingsIncomingMessage;
using DIAG = RENNONOR.Core.Products.IOMessages.DIAG.Constants;
using Version = RENNONOR.Core.Products.Version;

namespace RENNONOR.Host.Platform.Devices
{
    /// <summary>
    /// What a simulated S700v1 headset keeps (the fields of its settings reply). Public so a test
    /// can set the headset up and read back what the app wrote.
    /// </summary>
    public class S700v1Settings
    {
        public const byte MIC_MONITOR_LEVEL_MAX = 10;
        public const byte TONES_LEVEL_MAX = 10;
        public const byte VOICE_PROMPTS_LEVEL_MAX = 7;

        public S700v1Settings()
        {
            SHHEnabled = false;
            MicMonitorLevel = 5;
            ChatBoostEnabled = false;
            ActiveVoiceCancellationEnabled = true;
            MicNoiseGateEnabled = false;
            VoicePromptsLevel = 4;
            TonesLevel = 5;
            GamePresetMode = AUDIO_PRESET_MODE.SIGNATURE_SOUND;
            SurroundPresetMode = SURROUND_PRESET_MODE.GAME;
        }

        public object SyncRoot { get; } = new object();

        public bool SHHEnabled { get; set; }
        public byte MicMonitorLevel { get; set; }
        public bool ChatBoostEnabled { get; set; }
        public bool ActiveVoiceCancellationEnabled { get; set; }
        public bool MicNoiseGateEnabled { get; set; }
        public byte VoicePromptsLevel { get; set; }
        public byte TonesLevel { get; set; }
        public AUDIO_PRESET_MODE GamePresetMode { get; set; }
        public SURROUND_PRESET_MODE SurroundPresetMode { get; set; }

        public byte[] SettingsPayload()
        {
            byte[] payload = new byte[DIAG.INCOMING_MESSAGE_PAYLOAD_SIZE];
            payload[S700v1Reply.SHH_ENABLED_INDEX] = Flag(SHHEnabled);
            payload[S700v1Reply.MIC_MONITOR_LEVEL_INDEX] = MicMonitorLevel;
            payload[S700v1Reply.CHAT_BOOST_ENABLED_INDEX] = Flag(ChatBoostEnabled);
            payload[S700v1Reply.ACTIVE_VOICE_CANCELLATION_ENABLED_INDEX] = Flag(ActiveVoiceCancellationEnabled);
            payload[S700v1Reply.MIC_NOISE_GATE_ENABLED_INDEX] = Flag(MicNoiseGateEnabled);
            payload[S700v1Reply.VOICE_PROMPTS_LEVEL_INDEX] = VoicePromptsLevel;
            payload[S700v1Reply.TONES_LEVEL_INDEX] = TonesLevel;
            payload[S700v1Reply.GAME_PRESET_MODE_INDEX] = (byte)GamePresetMode;
            payload[S700v1Reply.SURROUND_PRESET_MODE_INDEX] = (byte)SurroundPresetMode;
            return payload;
        }

        static byte Flag(bool value) => (byte)(value ? 1 : 0);
    }

    public class SimulatedS700v1 : SimulatedDIAGHeadset
    {
        public SimulatedS700v1(bool playStation, USB_PID productId, string description, Version firmwareVersion)
            : base(description, USB_VID.SELRIMEX, productId)
        {
            IsPlayStation = playStation;
            FirmwareVersion = firmwareVersion;
            State = new S700v1Settings();
        }

        public static SimulatedS700v1 S700v1P()
        {
            return new SimulatedS700v1(true, USB_PID.S700v1P_RX_APP, "Simulated S700v1 P", new Version { Major = 1, Minor = 4, Release = 2 });
        }

        public static SimulatedS700v1 S700v1X()
        {
            return new SimulatedS700v1(false, USB_PID.S700v1X_RX_APP, "Simulated S700v1 X", new Version { Major = 1, Minor = 4, Release = 2 });
        }

        /// <summary>
        /// The PlayStation model, which has the surround modes.
        /// </summary>
        public bool IsPlayStation { get; }

        public S700v1Settings State { get; }

        protected override DIAGAnswer Answer(DIAGRequest request)
        {
            if (request.Destination != DIAG.DIAG_ADDRESS.HEADSET && request.Destination != DIAG.DIAG_ADDRESS.BROADCAST)
            {
                Logger.W(string.Format("[{0}] Request not addressed to the headset: {1}", Description, request));
                return DIAGAnswer.None;
            }
            if (request.Command == (byte)HaloConstants.COMMAND_ID.READ_SYSTEM_INFO)
            {
                if (request.SubCommand != (byte)HaloConstants.READ_SYSTEM_INFO_SUBCOMMAND_ID.FW_VERSION_HEARTBEAT)
                {
                    return DIAGAnswer.Failure();
                }
                return DIAGAnswer.Success((byte)FirmwareVersion.Major, (byte)FirmwareVersion.Minor, (byte)FirmwareVersion.Release);
            }
            if (request.Command != (byte)S700v1DIAG.COMMAND_ID.DEFAULT)
            {
                Logger.W(string.Format("[{0}] Unknown command: {1}", Description, request));
                return DIAGAnswer.Failure();
            }

            lock (State.SyncRoot)
            {
                var state = State;
                byte value = request[0];
                switch ((S700v1DIAG.SUBCOMMAND_ID)request.SubCommand)
                {
                    case S700v1DIAG.SUBCOMMAND_ID.GET_SETTINGS:
                        return DIAGAnswer.Success(state.SettingsPayload());
                    case S700v1DIAG.SUBCOMMAND_ID.SET_SHH_ENABLED: state.SHHEnabled = value != 0; break;
                    case S700v1DIAG.SUBCOMMAND_ID.SET_CHAT_BOOST_ENABLED: state.ChatBoostEnabled = value != 0; break;
                    case S700v1DIAG.SUBCOMMAND_ID.SET_MIC_NOISE_GATE_ENABLED: state.MicNoiseGateEnabled = value != 0; break;
                    case S700v1DIAG.SUBCOMMAND_ID.SET_ACTIVE_VOICE_CANCELLATION_ENABLED: state.ActiveVoiceCancellationEnabled = value != 0; break;
                    case S700v1DIAG.SUBCOMMAND_ID.SET_MIC_MONITOR_LEVEL:
                        if (value > S700v1Settings.MIC_MONITOR_LEVEL_MAX) return DIAGAnswer.Failure();
                        state.MicMonitorLevel = value;
                        break;
                    case S700v1DIAG.SUBCOMMAND_ID.SET_TONES_LEVEL:
                        if (value > S700v1Settings.TONES_LEVEL_MAX) return DIAGAnswer.Failure();
                        state.TonesLevel = value;
                        break;
                    case S700v1DIAG.SUBCOMMAND_ID.SET_VOICE_PROMPTS_LEVEL:
                        if (value > S700v1Settings.VOICE_PROMPTS_LEVEL_MAX) return DIAGAnswer.Failure();
                        state.VoicePromptsLevel = value;
                        break;
                    case S700v1DIAG.SUBCOMMAND_ID.SET_GAME_PRESET_MODE:
                        // The four built-in presets; the headset stores no custom EQ.
                        if (value > (byte)AUDIO_PRESET_MODE.VOCAL_BOOST) return DIAGAnswer.Failure();
                        state.GamePresetMode = (AUDIO_PRESET_MODE)value;
                        break;
                    case S700v1DIAG.SUBCOMMAND_ID.SET_SURROUND_PRESET_MODE:
                        if (!IsPlayStation || !Enum.IsDefined(typeof(SURROUND_PRESET_MODE), value)) return DIAGAnswer.Failure();
                        state.SurroundPresetMode = (SURROUND_PRESET_MODE)value;
                        break;
                    default:
                        Logger.W(string.Format("[{0}] Unsupported request: {1}", Description, request));
                        return DIAGAnswer.Failure();
                }
                return DIAGAnswer.Success();
            }
        }
    }
}
