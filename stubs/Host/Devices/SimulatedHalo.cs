// Stand-in for a Halo X / Halo P transmitter (USB dongle) or receiver (headset on USB), PC-mode HID,
// VID 0x10F5: a simulated headset that keeps its settings (HaloSettings) and answers every request the
// Halo DIAG and N-band messages send (007 Products/Halo/IOMessages), addressed as the Halo endpoints
// address them: a transmitter endpoint sends USB_BASE_PC -> TRANSMITTER, a receiver endpoint
// USB_HEADSET -> HEADSET. The transmitter answers its firmware version and its reset itself and relays
// everything else over the radio to the headset it is paired with, so it answers nothing the headset
// must answer while the radio link is down (the settings readback without the full flag it answers
// itself, with the link flag). The receiver is that headset.
using System;
using System.Text;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;
using HaloNBandSaveRequest = RENNONOR.Core.Products.Halo.IOMessages.DIAGNBand.SaveNBandEQPresetOutgoingMessage;
using DIAG = RENNONOR.Core.Products.IOMessages.DIAG.Constants;
using Version = RENNONOR.Core.Products.Version;

namespace RENNONOR.Host.Platform.Devices
{
    public enum HaloModel
    {
        HaloX,
        HaloP
    }

    public enum HaloRole
    {
        /// <summary>
        /// The USB dongle (transmitter).
        /// </summary>
        TX,

        /// <summary>
        /// The headset (receiver), here on USB.
        /// </summary>
        RX
    }

    public class SimulatedHalo : SimulatedDIAGHeadset
    {
        readonly HaloSettings _settings;
        SimulatedHalo _headset;

        public SimulatedHalo(HaloModel model, HaloRole role, USB_PID productId, string description, Version firmwareVersion = null)
            : base(description, USB_VID.SELRIMEX, productId)
        {
            Model = model;
            Role = role;
            FirmwareVersion = firmwareVersion ?? new Version { Major = 1, Minor = 2, Release = 14 };
            // While plugged in, the dongle (or the headset on USB) is also a Windows audio device.
            Audio = new USBAudioDevice(description, (ushort)USB_VID.SELRIMEX, (ushort)productId);
            ConnectionStateChanged += (sender, e) => { if (e.NewState == RENNONOR.Core.Platform.CONNECTION_STATE.DETACHED) Audio.Unplug(); };
            if (role == HaloRole.RX)
            {
                _settings = new HaloSettings(model);
            }
            else
            {
                // Until it is paired with a receiver on USB, the dongle talks to a headset that is
                // only on the air.
                var headsetFirmware = new Version { Major = FirmwareVersion.Major, Minor = FirmwareVersion.Minor, Release = FirmwareVersion.Release };
                _headset = new SimulatedHalo(model, HaloRole.RX, ReceiverProductId(model), model + " RX (wireless)", headsetFirmware);
                _headset.State.TXState = TransmitterState(productId);
            }
        }

        #region Variants

        public static SimulatedHalo HaloXTX()
        {
            return new SimulatedHalo(HaloModel.HaloX, HaloRole.TX, USB_PID.HALOX_TX_PC_APP, "Simulated Halo X TX <PC mode>");
        }

        public static SimulatedHalo HaloXRX()
        {
            return new SimulatedHalo(HaloModel.HaloX, HaloRole.RX, USB_PID.HALOX_RX_PC_APP, "Simulated Halo X RX <PC mode>");
        }

        /// <summary>
        /// playStationMode: the dongle's PS-mode identity (PID 0x2218), which reports the console
        /// transmitter state.
        /// </summary>
        public static SimulatedHalo HaloPTX(bool playStationMode = false)
        {
            return playStationMode
                ? new SimulatedHalo(HaloModel.HaloP, HaloRole.TX, USB_PID.HALOP_TX_PS_APP, "Simulated Halo P TX <PS mode>")
                : new SimulatedHalo(HaloModel.HaloP, HaloRole.TX, USB_PID.HALOP_TX_PC_APP, "Simulated Halo P TX <PC mode>");
        }

        public static SimulatedHalo HaloPRX()
        {
            return new SimulatedHalo(HaloModel.HaloP, HaloRole.RX, USB_PID.HALOP_RX_APP, "Simulated Halo P RX <PC mode>");
        }

        /// <summary>
        /// The dongle relays to this headset from now on: both answer from the same settings.
        /// </summary>
        public static void Pair(SimulatedHalo tx, SimulatedHalo rx)
        {
            if (tx == null || rx == null || tx.Role != HaloRole.TX || rx.Role != HaloRole.RX)
            {
                throw new ArgumentException("Pair takes a transmitter and a receiver.");
            }
            if (tx.Model != rx.Model)
            {
                throw new ArgumentException(string.Format("A {0} transmitter does not pair with a {1} receiver.", tx.Model, rx.Model));
            }
            rx.State.TXState = TransmitterState(tx.ProductId);
            tx._headset = rx;
        }

        #endregion

        public HaloModel Model { get; }

        public HaloRole Role { get; }

        /// <summary>
        /// The DIAG address the device answers to.
        /// </summary>
        public DIAG.DIAG_ADDRESS Address => Role == HaloRole.TX ? DIAG.DIAG_ADDRESS.TRANSMITTER : DIAG.DIAG_ADDRESS.HEADSET;

        /// <summary>
        /// The headset's settings: the receiver's own, or, for a transmitter, those of the headset it
        /// is paired with.
        /// </summary>
        public HaloSettings State => Role == HaloRole.RX ? _settings : _headset.State;

        /// <summary>
        /// The headset a transmitter relays to (the receiver itself for a receiver).
        /// </summary>
        public SimulatedHalo Headset => Role == HaloRole.RX ? this : _headset;

        public USBAudioDevice Audio { get; }

        protected override void OnPlugged() => Audio.Plug();

        #region Requests

        protected override DIAGAnswer Answer(DIAGRequest request)
        {
            var destination = request.Destination;
            if (Role == HaloRole.RX)
            {
                if (destination != DIAG.DIAG_ADDRESS.HEADSET && destination != DIAG.DIAG_ADDRESS.BROADCAST)
                {
                    Logger.W(string.Format("[{0}] Request not addressed to the headset: {1}", Description, request));
                    return DIAGAnswer.None;
                }
                return AnswerAsHeadset(request);
            }

            if (destination == DIAG.DIAG_ADDRESS.HEADSET)
            {
                return RadioLinkActive ? _headset.AnswerAsHeadset(request) : DIAGAnswer.None;
            }
            if (destination != DIAG.DIAG_ADDRESS.TRANSMITTER && destination != DIAG.DIAG_ADDRESS.BROADCAST)
            {
                Logger.W(string.Format("[{0}] Request not addressed to the transmitter: {1}", Description, request));
                return DIAGAnswer.None;
            }

            switch (request.Command)
            {
                case (byte)Constants.COMMAND_ID.READ_SYSTEM_INFO:
                    return AnswerSystemInfo(request);
                case (byte)Constants.COMMAND_ID.RESET_COMMAND:
                    // The dongle restarts and pairs with its headset again.
                    Reboot(() => RadioLinkActive = true);
                    return DIAGAnswer.Success();
                case (byte)Constants.COMMAND_ID.APP_COMMAND:
                    if (request.SubCommand == (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.GET_DEVICE_SETTINGS && request[0] == 0)
                    {
                        // The light readback: the dongle knows whether its headset answers.
                        return RadioLinkActive ? _headset.AnswerAsHeadset(request) : DIAGAnswer.Success(TransmitterOnlySettings());
                    }
                    break;
            }
            return RadioLinkActive ? _headset.AnswerAsHeadset(request) : DIAGAnswer.None;
        }

        /// <summary>
        /// For a transmitter: whether its headset hears it (the settings' console radio link flag).
        /// </summary>
        public bool RadioLinkActive
        {
            get { return State.ConsoleRadioLinkActive; }
            set { State.ConsoleRadioLinkActive = value; }
        }

        DIAGAnswer AnswerAsHeadset(DIAGRequest request)
        {
            switch (request.Command)
            {
                case (byte)Constants.COMMAND_ID.READ_SYSTEM_INFO:
                    return AnswerSystemInfo(request);
                case (byte)Constants.COMMAND_ID.RESET_COMMAND:
                    Reboot();
                    return DIAGAnswer.Success();
                case (byte)Constants.COMMAND_ID.APP_COMMAND:
                    lock (State.SyncRoot)
                    {
                        return AnswerAppCommand(request);
                    }
                case (byte)Constants.COMMAND_ID.SET_EFFECTS:
                    lock (State.SyncRoot)
                    {
                        return AnswerEffect(request);
                    }
                default:
                    Logger.W(string.Format("[{0}] Unknown command: {1}", Description, request));
                    return DIAGAnswer.Failure();
            }
        }

        DIAGAnswer AnswerSystemInfo(DIAGRequest request)
        {
            if (request.SubCommand != (byte)Constants.READ_SYSTEM_INFO_SUBCOMMAND_ID.FW_VERSION_HEARTBEAT)
            {
                return DIAGAnswer.Failure();
            }
            var version = FirmwareVersion;
            // [major, minor, revision]; Halo writes the release as two BCD digits (12 -> 0x12).
            return DIAGAnswer.Success((byte)version.Major, (byte)version.Minor, Bcd(version.Release));
        }

        DIAGAnswer AnswerAppCommand(DIAGRequest request)
        {
            var state = State;
            switch ((Constants.APP_COMMAND_SUBCOMMAND_ID)request.SubCommand)
            {
                case Constants.APP_COMMAND_SUBCOMMAND_ID.GET_DEVICE_SETTINGS:
                    // payload[0] 1 asks for the full snapshot, 0 for the light one; the headset
                    // sends the whole snapshot either way.
                    return DIAGAnswer.Success(state.SettingsPayload());
                case Constants.APP_COMMAND_SUBCOMMAND_ID.SET_MIC_MUTE_ENABLED:
                    state.MicMuteEnabled = request[0] != 0;
                    return DIAGAnswer.Success();
                case Constants.APP_COMMAND_SUBCOMMAND_ID.SET_AUTOSHUTDOWN:
                    state.AutoShutoffTime = request[0];
                    return DIAGAnswer.Success();
                case Constants.APP_COMMAND_SUBCOMMAND_ID.SET_REMAP_ENCODER_FUNCTION:
                    {
                        var function = (Constants.REMAPPABLE_ENCODER_FUNCTION)request[0];
                        switch ((Constants.MAPPING_MODE)request[1])
                        {
                            case Constants.MAPPING_MODE.CONSOLE: state.RemappedConsoleModeEncoderFunction = function; break;
                            case Constants.MAPPING_MODE.PC: state.RemappedPCModeEncoderFunction = function; break;
                            default: return DIAGAnswer.Failure();
                        }
                        return DIAGAnswer.Success();
                    }
                case Constants.APP_COMMAND_SUBCOMMAND_ID.SET_REMAP_BUTTON_FUNCTION:
                    {
                        var function = (Constants.REMAPPABLE_BUTTON_FUNCTION)request[0];
                        switch ((Constants.MAPPING_MODE)request[1])
                        {
                            case Constants.MAPPING_MODE.CONSOLE: state.RemappedConsoleModeButtonFunction = function; break;
                            case Constants.MAPPING_MODE.PC: state.RemappedPCModeButtonFunction = function; break;
                            default: return DIAGAnswer.Failure();
                        }
                        return DIAGAnswer.Success();
                    }
                case Constants.APP_COMMAND_SUBCOMMAND_ID.SET_ANC_ENABLE:
                    state.ANCEnabled = request[0] != 0;
                    return DIAGAnswer.Success();
                case Constants.APP_COMMAND_SUBCOMMAND_ID.SET_ANC_LEVEL:
                    state.ANCLevel = request[0];
                    return DIAGAnswer.Success();
                case Constants.APP_COMMAND_SUBCOMMAND_ID.SET_MIC_SENSITIVITY_LEVEL:
                    state.MicSensitivityLevel = request[0];
                    return DIAGAnswer.Success();
                case Constants.APP_COMMAND_SUBCOMMAND_ID.SET_SHH_PRESET:
                    state.SHHPreset = (Constants.SHH_PRESET)request[0];
                    return DIAGAnswer.Success();
                case Constants.APP_COMMAND_SUBCOMMAND_ID.SET_TREBLE_BOOST_LEVEL:
                    return WithPath(request, path => path.TrebleBoostLevel = request[1]);
                case Constants.APP_COMMAND_SUBCOMMAND_ID.SET_BASS_BOOST_LEVEL:
                    return WithPath(request, path => path.BassBoostLevel = request[1]);
                case Constants.APP_COMMAND_SUBCOMMAND_ID.SET_IN_GAME_AUDIO_BOOST_LEVEL:
                    return WithPath(request, path => path.DialogBoostLevel = request[1]);
                case Constants.APP_COMMAND_SUBCOMMAND_ID.FACTORY_RESET:
                    state.RestoreDefaults();
                    return DIAGAnswer.Success();

                case Constants.APP_COMMAND_SUBCOMMAND_ID.SET_EQ_MODE:
                    {
                        var mode = (Constants.EQ_MODE)request[1];
                        if (mode != Constants.EQ_MODE.BASIC && mode != Constants.EQ_MODE.NBAND)
                        {
                            return DIAGAnswer.Failure();
                        }
                        return WithPath(request, path => path.EQMode = mode);
                    }
                case Constants.APP_COMMAND_SUBCOMMAND_ID.SET_BASIC_EQ_PRESET:
                    return SelectBasicPreset(request);
                case Constants.APP_COMMAND_SUBCOMMAND_ID.SAVE_BASIC_EQ_PRESET:
                    // Keeps the preset as the path's basic EQ.
                    return WithPath(request, path => path.BasicPreset = request[1]);

                case Constants.APP_COMMAND_SUBCOMMAND_ID.GET_ACTIVE_NBAND_EQ_VALUES:
                    {
                        var path = state.Path(request[0]);
                        return path == null ? DIAGAnswer.Failure() : DIAGAnswer.Success(path.ActiveValuesPayload());
                    }
                case Constants.APP_COMMAND_SUBCOMMAND_ID.SET_ACTIVE_NBAND_EQ_VALUE:
                    {
                        byte band = request[1], value = request[2];
                        if (band >= HaloNBandPreset.BAND_COUNT || value > 100)
                        {
                            return DIAGAnswer.Failure();
                        }
                        return WithPath(request, path => path.ActiveValues[band] = value);
                    }
                case Constants.APP_COMMAND_SUBCOMMAND_ID.SAVE_NBAND_EQ_PRESET:
                    {
                        byte index = request[1];
                        if (index >= HaloAudioPathSettings.SAVED_PRESET_COUNT)
                        {
                            return DIAGAnswer.Failure();
                        }
                        string name = PresetName(request);
                        return WithPath(request, path =>
                        {
                            path.SavedPresets[index] = new HaloNBandPreset(name, path.ActiveValues);
                            path.ActivePresetIndex = index;
                        });
                    }
                case Constants.APP_COMMAND_SUBCOMMAND_ID.SET_ACTIVE_NBAND_EQ_PRESET:
                    {
                        byte index = request[1];
                        var path = state.Path(request[0]);
                        if (path == null || index >= HaloAudioPathSettings.SAVED_PRESET_COUNT || path.SavedPresets[index].IsEmpty)
                        {
                            return DIAGAnswer.Failure();
                        }
                        path.ActiveValues = (byte[])path.SavedPresets[index].Values.Clone();
                        path.ActivePresetIndex = index;
                        return DIAGAnswer.Success();
                    }
                case Constants.APP_COMMAND_SUBCOMMAND_ID.DELETE_NBAND_EQ_PRESET:
                    {
                        byte index = request[1];
                        if (index >= HaloAudioPathSettings.SAVED_PRESET_COUNT)
                        {
                            return DIAGAnswer.Failure();
                        }
                        return WithPath(request, path => path.SavedPresets[index] = new HaloNBandPreset());
                    }
                case Constants.APP_COMMAND_SUBCOMMAND_ID.GET_SAVED_NBAND_EQ_PRESET:
                    {
                        var path = state.Path(request[0]);
                        return path == null ? DIAGAnswer.Failure() : DIAGAnswer.Success(path.SavedPresetPayload(request[1]));
                    }

                default:
                    // GET_NBAND_EQ_CONFIG and anything else no Halo message sends.
                    Logger.W(string.Format("[{0}] Unsupported request: {1}", Description, request));
                    return DIAGAnswer.Failure();
            }
        }

        DIAGAnswer AnswerEffect(DIAGRequest request)
        {
            var state = State;
            byte value = request[0];
            switch ((Constants.SET_EFFECTS_SUBCOMMAND_ID)request.SubCommand)
            {
                case Constants.SET_EFFECTS_SUBCOMMAND_ID.SET_SHH_ENABLED: state.SHHEnabled = value != 0; break;
                case Constants.SET_EFFECTS_SUBCOMMAND_ID.SET_CHAT_BOOST_ENABLED: state.ChatBoostEnabled = value != 0; break;
                case Constants.SET_EFFECTS_SUBCOMMAND_ID.SET_NOISE_GATE_ENABLED: state.MicNoiseGateEnabled = value != 0; break;
                case Constants.SET_EFFECTS_SUBCOMMAND_ID.SET_MIC_MONITOR_LEVEL: state.MicMonitorLevel = value; break;
                case Constants.SET_EFFECTS_SUBCOMMAND_ID.SET_MIC_MONITOR_ENABLED: state.MicMonitorEnabled = value != 0; break;
                case Constants.SET_EFFECTS_SUBCOMMAND_ID.SET_TONES_LEVEL: state.TonesLevel = value; break;
                case Constants.SET_EFFECTS_SUBCOMMAND_ID.SET_VOICE_PROMPTS_LEVEL: state.VoicePromptsLevel = value; break;
                case Constants.SET_EFFECTS_SUBCOMMAND_ID.SET_SHH_LEVEL: state.SHHLevel = value; break;
                case Constants.SET_EFFECTS_SUBCOMMAND_ID.SET_NOISE_GATE_THRESHOLD: state.MicNoiseGateThreshold = value; break;
                case Constants.SET_EFFECTS_SUBCOMMAND_ID.SET_GAME_CHAT_MIX_LEVEL: state.GameChatMixLevel = value; break;
                default:
                    Logger.W(string.Format("[{0}] Unsupported effect: {1}", Description, request));
                    return DIAGAnswer.Failure();
            }
            return DIAGAnswer.Success();
        }

        /// <summary>
        /// SET_BASIC_EQ_PRESET [path, preset]: a built-in preset (0 to 3) loads its curve, the
        /// custom slot (4) keeps the live curve, a saved slot (5 to 14) loads that N-band preset.
        /// Answers [path, preset, the ten values now live].
        /// </summary>
        DIAGAnswer SelectBasicPreset(DIAGRequest request)
        {
            var path = State.Path(request[0]);
            byte preset = request[1];
            if (path == null)
            {
                return DIAGAnswer.Failure();
            }
            byte[] values;
            if (preset < HaloAudioPathSettings.CUSTOM_PRESET)
            {
                values = HaloAudioPathSettings.BuiltInPresetValues(path.Path, preset);
            }
            else if (preset == HaloAudioPathSettings.CUSTOM_PRESET)
            {
                values = path.ActiveValues;
            }
            else
            {
                int slot = preset - HaloAudioPathSettings.FIRST_SAVED_PRESET;
                if (slot >= HaloAudioPathSettings.SAVED_PRESET_COUNT || path.SavedPresets[slot].IsEmpty)
                {
                    return DIAGAnswer.Failure();
                }
                values = path.SavedPresets[slot].Values;
            }
            path.BasicPreset = preset;
            path.ActiveValues = (byte[])values.Clone();
            path.ActivePresetIndex = preset;
            return DIAGAnswer.Success(path.ActiveValuesPayload());
        }

        DIAGAnswer WithPath(DIAGRequest request, Action<HaloAudioPathSettings> change)
        {
            var path = State.Path(request[0]);
            if (path == null)
            {
                return DIAGAnswer.Failure();
            }
            change(path);
            return DIAGAnswer.Success();
        }

        /// <summary>
        /// The settings readback of a dongle whose headset does not answer: only what the dongle
        /// itself knows (the link is down, its own mode).
        /// </summary>
        byte[] TransmitterOnlySettings()
        {
            byte[] payload = new byte[DIAG.INCOMING_MESSAGE_PAYLOAD_SIZE];
            payload[GetSettingsIncomingMessage.CONSOLE_RADIO_LINK_ACTIVE_INDEX] = 0;
            payload[GetSettingsIncomingMessage.TX_STATE_INDEX] = (byte)TransmitterState(ProductId);
            return payload;
        }

        static string PresetName(DIAGRequest request)
        {
            byte[] payload = request.Payload;
            int start = HaloNBandSaveRequest.NAME_INDEX;
            int length = 0;
            while (length < Constants.CUSTOM_EQ_NAME_LENGTH && payload[start + length] != 0)
            {
                length++;
            }
            return Encoding.ASCII.GetString(payload, start, length);
        }

        #endregion

        static Constants.TX_STATE TransmitterState(USB_PID transmitterProductId)
        {
            return transmitterProductId == USB_PID.HALOP_TX_PS_APP ? Constants.TX_STATE.CONSOLE : Constants.TX_STATE.PC;
        }

        static USB_PID ReceiverProductId(HaloModel model)
        {
            return model == HaloModel.HaloX ? USB_PID.HALOX_RX_PC_APP : USB_PID.HALOP_RX_APP;
        }

        static byte Bcd(int value)
        {
            value = Math.Max(0, Math.Min(99, value));
            return (byte)(((value / 10) << 4) | (value % 10));
        }
    }
}
