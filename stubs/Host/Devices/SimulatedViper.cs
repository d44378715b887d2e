// Stand-in for a Viper X / Viper P amp (SuperAmp) on USB HID, VID 0x10F5: a simulated device that keeps
// its settings (ViperSettings) and answers every request the Viper DIAG messages send (007
// Products/Viper/IOMessages/DIAG, plus the generic SHH, noise gate, game/chat mix, game custom EQ and
// firmware version/heartbeat messages the Viper tasks use). A Viper X takes the Xbox and PC MCU modes,
// a Viper P the PS4 and PC ones; after a mode change the amp acknowledges, then does not answer for
// ModeChangeDelay while it switches (the app waits for its heartbeat). The USB identity stays the
// one the device was made with.
using System;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Viper;
using ViperConstants = RENNONOR.Core.Products.Viper.IOMessages.DIAG.Constants;
using HaloConstants = RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using DIAG = RENNONOR.Core.Products.IOMessages.DIAG.Constants;
using Version = RENNONOR.Core.Products.Version;

namespace RENNONOR.Host.Platform.Devices
{
    public enum ViperModel
    {
        ViperX,
        ViperP
    }

    public class SimulatedViper : SimulatedDIAGHeadset
    {
        readonly object _busyLock = new object();
        DateTime _busyUntil = DateTime.MinValue;

        public SimulatedViper(ViperModel model, USB_PID productId, string description, Version firmwareVersion = null)
            : base(description, USB_VID.SELRIMEX, productId)
        {
            Model = model;
            FirmwareVersion = firmwareVersion ?? new Version { Major = 1, Minor = 0, Release = 6 };
            State = model == ViperModel.ViperX
                ? new ViperSettings(MCU_MODE.VIPERX_XBOX, new ViperLEDColor(0x00, 0xFF, 0x00, 0))
                : new ViperSettings(MCU_MODE.VIPERP_PS4, new ViperLEDColor(0x00, 0x00, 0xFF, 0));
        }

        #region Variants

        public static SimulatedViper ViperX()
        {
            return new SimulatedViper(ViperModel.ViperX, USB_PID.VIPERX_XBOX_APP, "Simulated Viper X <Xbox mode>");
        }

        public static SimulatedViper ViperP()
        {
            return new SimulatedViper(ViperModel.ViperP, USB_PID.VIPERP_APP, "Simulated Viper P");
        }

        #endregion

        public ViperModel Model { get; }

        public ViperSettings State { get; }

        /// <summary>
        /// How long (ms) the amp does not answer after acknowledging an MCU mode change.
        /// </summary>
        public int ModeChangeDelay { get; set; } = 400;

        /// <summary>
        /// Whether the amp is switching modes now (and answers nothing).
        /// </summary>
        public bool IsChangingMode
        {
            get { lock (_busyLock) return DateTime.UtcNow < _busyUntil; }
        }

        #region Requests

        protected override DIAGAnswer Answer(DIAGRequest request)
        {
            var destination = request.Destination;
            if (destination != DIAG.DIAG_ADDRESS.HEADSET && destination != DIAG.DIAG_ADDRESS.BROADCAST)
            {
                Logger.W(string.Format("[{0}] Request not addressed to the amp: {1}", Description, request));
                return DIAGAnswer.None;
            }
            if (IsChangingMode)
            {
                Logger.D(string.Format("[{0}] Changing mode, not answering {1}", Description, request));
                return DIAGAnswer.None;
            }

            lock (State.SyncRoot)
            {
                switch (request.Command)
                {
                    case (byte)HaloConstants.COMMAND_ID.READ_SYSTEM_INFO:
                        return AnswerSystemInfo(request);
                    case (byte)ViperConstants.COMMAND_ID.SET_MCU_MODE:
                        return AnswerAppCommand(request);
                    case (byte)ViperConstants.COMMAND_ID.SET_CHAT_BOOST_ENABLED:
                        return AnswerEffect(request);
                    case (byte)ViperConstants.COMMAND_ID.SET_MIC_MONITOR_LEVEL:
                        return AnswerLevel(request);
                    case (byte)ViperConstants.COMMAND_ID.SET_GAME_PRESET:
                        return AnswerPresetMode(request);
                    case (byte)ViperConstants.COMMAND_ID.SET_STREAM_CUSTOM_EQ:
                        return AnswerCustomEQ(request);
                    case (byte)ViperConstants.COMMAND_ID.SET_LED_COLOR:
                        return AnswerLED(request);
                    case (byte)ViperConstants.COMMAND_ID.SET_SURROUND_PRESET_MODE:
                        return AnswerSurround(request);
                    default:
                        Logger.W(string.Format("[{0}] Unknown command: {1}", Description, request));
                        return DIAGAnswer.Failure();
                }
            }
        }

        /// <summary>
        /// FW_VERSION_HEARTBEAT: [major, minor, revision], the revision as a plain byte.
        /// </summary>
        DIAGAnswer AnswerSystemInfo(DIAGRequest request)
        {
            if (request.SubCommand != (byte)HaloConstants.READ_SYSTEM_INFO_SUBCOMMAND_ID.FW_VERSION_HEARTBEAT)
            {
                return DIAGAnswer.Failure();
            }
            var version = FirmwareVersion;
            return DIAGAnswer.Success((byte)version.Major, (byte)version.Minor, (byte)version.Release);
        }

        /// <summary>
        /// 0xA1: the settings snapshot, or an MCU mode change (a mode of the amp's own model only).
        /// </summary>
        DIAGAnswer AnswerAppCommand(DIAGRequest request)
        {
            switch ((ViperConstants.APP_COMMAND_SUBCOMMAND_ID)request.SubCommand)
            {
                case ViperConstants.APP_COMMAND_SUBCOMMAND_ID.GET_SETTINGS:
                    return DIAGAnswer.Success(State.SettingsPayload());
                case ViperConstants.APP_COMMAND_SUBCOMMAND_ID.SET_MCU_MODE:
                    {
                        var mode = (MCU_MODE)request[0];
                        if (!IsOwnMode(mode))
                        {
                            return DIAGAnswer.Failure();
                        }
                        State.MCUMode = mode;
                        lock (_busyLock)
                        {
                            _busyUntil = DateTime.UtcNow.AddMilliseconds(ResponseDelay + ModeChangeDelay);
                        }
                        return DIAGAnswer.Success();
                    }
                default:
                    return DIAGAnswer.Failure();
            }
        }

        bool IsOwnMode(MCU_MODE mode)
        {
            return Model == ViperModel.ViperX
                ? mode == MCU_MODE.VIPERX_XBOX || mode == MCU_MODE.VIPERX_PC
                : mode == MCU_MODE.VIPERP_PS4 || mode == MCU_MODE.VIPERP_PC;
        }

        /// <summary>
        /// 0xB8 [1 or 0]: SHH, chat boost, noise gate.
        /// </summary>
        DIAGAnswer AnswerEffect(DIAGRequest request)
        {
            bool enabled = request[0] != 0;
            switch ((ViperConstants.SET_EFFECTS_SUBCOMMAND_ID)request.SubCommand)
            {
                case ViperConstants.SET_EFFECTS_SUBCOMMAND_ID.SET_SHH_ENABLED: State.SHHEnabled = enabled; break;
                case ViperConstants.SET_EFFECTS_SUBCOMMAND_ID.SET_CHAT_BOOST_ENABLED: State.ChatBoostEnabled = enabled; break;
                case ViperConstants.SET_EFFECTS_SUBCOMMAND_ID.SET_NOISE_GATE_ENABLED: State.MicNoiseGateEnabled = enabled; break;
                default: return DIAGAnswer.Failure();
            }
            return DIAGAnswer.Success();
        }

        /// <summary>
        /// 0x98 [level]: a level above the setting's range is refused.
        /// </summary>
        DIAGAnswer AnswerLevel(DIAGRequest request)
        {
            byte value = request[0];
            var state = State;
            switch ((ViperConstants.SET_LEVEL_SUBCOMMAND_ID)request.SubCommand)
            {
                case ViperConstants.SET_LEVEL_SUBCOMMAND_ID.SET_GAME_CHAT_MIX:
                    return Within(value, 100, () => state.GameChatMix = value);
                case ViperConstants.SET_LEVEL_SUBCOMMAND_ID.SET_MIC_MONITOR_LEVEL:
                    return Within(value, 10, () => state.MicMonitorLevel = value);
                case ViperConstants.SET_LEVEL_SUBCOMMAND_ID.SET_TONES_LEVEL:
                    return Within(value, 10, () => state.TonesLevel = value);
                case ViperConstants.SET_LEVEL_SUBCOMMAND_ID.SET_VOICE_PROMPTS_LEVEL:
                    return Within(value, 7, () => state.VoicePromptsLevel = value);
                case ViperConstants.SET_LEVEL_SUBCOMMAND_ID.SET_STREAM_OUT_GAME_LEVEL:
                    return Within(value, 16, () => state.StreamOutGameLevel = value);
                case ViperConstants.SET_LEVEL_SUBCOMMAND_ID.SET_STREAM_OUT_MIC_LEVEL:
                    return Within(value, 16, () => state.StreamOutMicLevel = value);
                default:
                    return DIAGAnswer.Failure();
            }
        }

        /// <summary>
        /// 0x85 [mode] for the game (sub 0) or stream (sub 1) path: one of the built-in modes.
        /// </summary>
        DIAGAnswer AnswerPresetMode(DIAGRequest request)
        {
            var path = PresetPath(request);
            var mode = (AUDIO_PRESET_MODE)request[0];
            if (path == null || (mode != AUDIO_PRESET_MODE.PURE && mode != AUDIO_PRESET_MODE.MUSIC && mode != AUDIO_PRESET_MODE.MOVIE && mode != AUDIO_PRESET_MODE.GAME))
            {
                return DIAGAnswer.Failure();
            }
            path.SelectMode(mode);
            return DIAGAnswer.Success();
        }

        /// <summary>
        /// 0xBC [low, mid, high, name key] for the game (sub 0) or stream (sub 1) path.
        /// </summary>
        DIAGAnswer AnswerCustomEQ(DIAGRequest request)
        {
            var path = PresetPath(request);
            byte low = request[0], mid = request[1], high = request[2];
            if (path == null || low > ViperCustomEQ.MAX_BAND || mid > ViperCustomEQ.MAX_BAND || high > ViperCustomEQ.MAX_BAND)
            {
                return DIAGAnswer.Failure();
            }
            path.SelectCustomEQ(new ViperCustomEQ(low, mid, high, request[3]));
            return DIAGAnswer.Success();
        }

        ViperPresetState PresetPath(DIAGRequest request)
        {
            switch ((ViperConstants.PRESET_PATH_SUBCOMMAND_ID)request.SubCommand)
            {
                case ViperConstants.PRESET_PATH_SUBCOMMAND_ID.GAME: return State.Game;
                case ViperConstants.PRESET_PATH_SUBCOMMAND_ID.STREAM: return State.Stream;
                default: return null;
            }
        }

        /// <summary>
        /// 0xBB: colour [r, g, b, name key], brightness [0..15], mode [LED_MODE].
        /// </summary>
        DIAGAnswer AnswerLED(DIAGRequest request)
        {
            var state = State;
            switch ((ViperConstants.SET_LED_SUBCOMMAND_ID)request.SubCommand)
            {
                case ViperConstants.SET_LED_SUBCOMMAND_ID.SET_LED_COLOR:
                    state.SelectLEDColor(new ViperLEDColor(request[0], request[1], request[2], request[3]));
                    return DIAGAnswer.Success();
                case ViperConstants.SET_LED_SUBCOMMAND_ID.SET_LED_BRIGHTNESS:
                    return Within(request[0], 15, () => state.LEDBrightness = request[0]);
                case ViperConstants.SET_LED_SUBCOMMAND_ID.SET_LED_MODE:
                    {
                        var mode = (LED_MODE)request[0];
                        if (!Enum.IsDefined(typeof(LED_MODE), mode))
                        {
                            return DIAGAnswer.Failure();
                        }
                        state.LEDMode = mode;
                        return DIAGAnswer.Success();
                    }
                default:
                    return DIAGAnswer.Failure();
            }
        }

        /// <summary>
        /// 0x88 [SURROUND_PRESET_MODE]: the Viper P's surround; the Viper X has none.
        /// </summary>
        DIAGAnswer AnswerSurround(DIAGRequest request)
        {
            var mode = (SURROUND_PRESET_MODE)request[0];
            if (Model != ViperModel.ViperP || !Enum.IsDefined(typeof(SURROUND_PRESET_MODE), mode))
            {
                return DIAGAnswer.Failure();
            }
            State.SurroundPresetMode = mode;
            return DIAGAnswer.Success();
        }

        static DIAGAnswer Within(byte value, byte max, Action change)
        {
            if (value > max)
            {
                return DIAGAnswer.Failure();
            }
            change();
            return DIAGAnswer.Success();
        }

        #endregion
    }
}
