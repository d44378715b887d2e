// Stand-in for an S700v2-generation headset on USB (vendor HID, VID 0x10F5): the S700v2 PlayStation and
// Xbox models, the Quick7 MXP (700 Gen 2 MAX for Xbox, black or blue) and the Quick7 MPP (700 Gen 2 MAX
// for PlayStation). It keeps its settings (S700v2Settings) and answers every request the S700v2 and MPP
// messages send (007 Products/S700v2/IOMessages/DIAG and S700v2/Quick7MPP) and the generic firmware version
// request, addressed as the S700v2 endpoints address them (to the HEADSET). A value the headset cannot take
// (out of range, a remap slot it does not have, the custom preset with no custom EQ stored) is answered
// with a failure status and changes nothing. The MPP numbers its TX states and remap slots one higher from
// firmware 1.0.7 on.
using System;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.S700v2;
using HaloConstants = RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using S700v2DIAG = RENNONOR.Core.Products.S700v2.IOMessages.DIAG.Constants;
using DIAG = RENNONOR.Core.Products.IOMessages.DIAG.Constants;
using Version = RENNONOR.Core.Products.Version;

namespace RENNONOR.Host.Platform.Devices
{
    public enum S700v2Model
    {
        S700v2P,
        S700v2X,
        Quick7MXPBlack,
        Quick7MXPBlue,
        Quick7MPP
    }

    public class SimulatedS700v2 : SimulatedDIAGHeadset
    {
        static readonly Version FW_1_0_7 = new Version { Major = 1, Minor = 0, Release = 7 };

        public SimulatedS700v2(S700v2Model model, USB_PID productId, string description, Version firmwareVersion)
            : base(description, USB_VID.SELRIMEX, productId)
        {
            Model = model;
            FirmwareVersion = firmwareVersion;
            State = new S700v2Settings();
            // Out of the box the wheel and button have a function the model's own screens list (the
            // first each lists; the S700v2 X's mock starts on CHAT_LEVEL for the same reason).
            if (IsMPP)
            {
                for (int slot = 1; slot < S700v2Settings.REMAP_SLOT_COUNT; slot++)
                {
                    State.EncoderFunctions[slot] = (byte)MPP_REMAPPABLE_ENCODER_FUNCTION.PlaybackVolume;
                    State.ButtonFunctions[slot] = (byte)MPP_REMAPPABLE_BUTTON_FUNCTION.REMAPPABLE_BACK_PADDLES;
                }
            }
            else
            {
                State.EncoderFunctions[S700v2DIAG.REMAP_SLOT_DEFAULT] = (byte)(model == S700v2Model.S700v2P
                    ? S700V2_REMAPPABLE_ENCODER_FUNCTION.MASTER_VOLUME : S700V2_REMAPPABLE_ENCODER_FUNCTION.CHAT_LEVEL);
            }
        }

        #region Variants

        public static SimulatedS700v2 S700v2P()
        {
            return new SimulatedS700v2(S700v2Model.S700v2P, USB_PID.S700v2P_RX_APP, "Simulated S700v2 P", new Version { Major = 2, Minor = 1, Release = 3 });
        }

        public static SimulatedS700v2 S700v2X()
        {
            return new SimulatedS700v2(S700v2Model.S700v2X, USB_PID.S700v2X_RX_APP, "Simulated S700v2 X", new Version { Major = 2, Minor = 1, Release = 3 });
        }

        /// <summary>
        /// skyworks: the Skyworks platform (its own PID, firmware 6.x) instead of PIC32 (5.x).
        /// </summary>
        public static SimulatedS700v2 Quick7MXP(bool blue = false, bool skyworks = false)
        {
            USB_PID pid = blue
                ? (skyworks ? USB_PID.QUIK7MXP_W_RX_BLUE_APP : USB_PID.QUIK7MXP_RX_BLUE_APP)
                : (skyworks ? USB_PID.QUIK7MXP_W_RX_BLACK_APP : USB_PID.QUIK7MXP_RX_BLACK_APP);
            var version = skyworks ? new Version { Major = 6, Minor = 0, Release = 4 } : new Version { Major = 5, Minor = 2, Release = 0 };
            return new SimulatedS700v2(blue ? S700v2Model.Quick7MXPBlue : S700v2Model.Quick7MXPBlack, pid,
                string.Format("Simulated Quick7 MXP {0}{1}", blue ? "Blue" : "Black", skyworks ? " (Skyworks)" : ""), version);
        }

        /// <summary>
        /// fw107: firmware 1.0.7 (shifted TX states and remap slots) instead of 1.0.6.
        /// </summary>
        public static SimulatedS700v2 Quick7MPP(bool fw107 = false)
        {
            return new SimulatedS700v2(S700v2Model.Quick7MPP, USB_PID.QUIK7MPP_RX_APP,
                fw107 ? "Simulated Quick7 MPP (FW 1.0.7)" : "Simulated Quick7 MPP",
                new Version { Major = 1, Minor = 0, Release = fw107 ? 7 : 6 });
        }

        #endregion

        public S700v2Model Model { get; }

        public S700v2Settings State { get; }

        public bool IsMPP => Model == S700v2Model.Quick7MPP;

        /// <summary>
        /// An MPP running firmware 1.0.7 or later.
        /// </summary>
        public bool IsFW107 => IsMPP && !(FirmwareVersion < FW_1_0_7);

        #region Requests

        protected override DIAGAnswer Answer(DIAGRequest request)
        {
            if (request.Destination != DIAG.DIAG_ADDRESS.HEADSET && request.Destination != DIAG.DIAG_ADDRESS.BROADCAST)
            {
                Logger.W(string.Format("[{0}] Request not addressed to the headset: {1}", Description, request));
                return DIAGAnswer.None;
            }

            switch (request.Command)
            {
                case (byte)HaloConstants.COMMAND_ID.READ_SYSTEM_INFO:
                    if (request.SubCommand != (byte)HaloConstants.READ_SYSTEM_INFO_SUBCOMMAND_ID.FW_VERSION_HEARTBEAT)
                    {
                        return DIAGAnswer.Failure();
                    }
                    // [major, minor, revision], the revision as a plain number.
                    return DIAGAnswer.Success((byte)FirmwareVersion.Major, (byte)FirmwareVersion.Minor, (byte)FirmwareVersion.Release);
                case (byte)S700v2DIAG.COMMAND_ID.GET_SETTINGS:
                    lock (State.SyncRoot)
                    {
                        return AnswerAppCommand(request);
                    }
                case (byte)S700v2DIAG.COMMAND_ID.SET_SHH_ENABLED:
                    lock (State.SyncRoot)
                    {
                        return AnswerEffect(request);
                    }
                default:
                    Logger.W(string.Format("[{0}] Unknown command: {1}", Description, request));
                    return DIAGAnswer.Failure();
            }
        }

        DIAGAnswer AnswerAppCommand(DIAGRequest request)
        {
            var state = State;
            switch ((S700v2DIAG.APP_COMMAND_SUBCOMMAND_ID)request.SubCommand)
            {
                case S700v2DIAG.APP_COMMAND_SUBCOMMAND_ID.GET_SETTINGS:
                    return DIAGAnswer.Success(state.SettingsPayload(IsMPP, IsFW107));

                case S700v2DIAG.APP_COMMAND_SUBCOMMAND_ID.SET_REMAPPABLE_ENCODER_FUNCTION:
                    {
                        int slot = request[1];
                        if (!IsRemapSlot(slot) || !IsEncoderFunction(slot, request[0]))
                        {
                            return DIAGAnswer.Failure();
                        }
                        state.EncoderFunctions[slot] = request[0];
                        return DIAGAnswer.Success();
                    }
                case S700v2DIAG.APP_COMMAND_SUBCOMMAND_ID.SET_REMAPPABLE_BUTTON_FUNCTION:
                    {
                        int slot = request[1];
                        if (!IsRemapSlot(slot) || !IsButtonFunction(slot, request[0]))
                        {
                            return DIAGAnswer.Failure();
                        }
                        state.ButtonFunctions[slot] = request[0];
                        return DIAGAnswer.Success();
                    }

                case S700v2DIAG.APP_COMMAND_SUBCOMMAND_ID.SET_ACTIVE_GAME_PRESET_MODE:
                    {
                        var mode = (GAME_PRESET_MODE)request[0];
                        if (!Enum.IsDefined(typeof(GAME_PRESET_MODE), mode) ||
                            (mode == GAME_PRESET_MODE.CUSTOM && state.StoredCustomEQ == null))
                        {
                            return DIAGAnswer.Failure();
                        }
                        state.GamePresetMode = mode;
                        return DIAGAnswer.Success((byte)mode);
                    }
                case S700v2DIAG.APP_COMMAND_SUBCOMMAND_ID.STORE_GAME_CUSTOM_EQ:
                    {
                        byte slot = request[0], low = request[1], mid = request[2], high = request[3];
                        if (!S700v2CustomEQ.IsValidBand(low) || !S700v2CustomEQ.IsValidBand(mid) || !S700v2CustomEQ.IsValidBand(high))
                        {
                            return DIAGAnswer.Failure();
                        }
                        var eq = new S700v2CustomEQ(low, mid, high);
                        if (slot == 0)
                        {
                            // A preview is played, not kept.
                            state.PreviewCustomEQ = eq;
                            return DIAGAnswer.Success();
                        }
                        if (slot != 1)
                        {
                            return DIAGAnswer.Failure();
                        }
                        state.StoredCustomEQ = eq;
                        state.NumEQsAvailable = request[4];
                        return DIAGAnswer.Success();
                    }

                default:
                    Logger.W(string.Format("[{0}] Unsupported request: {1}", Description, request));
                    return DIAGAnswer.Failure();
            }
        }

        DIAGAnswer AnswerEffect(DIAGRequest request)
        {
            var state = State;
            byte value = request[0];
            switch ((S700v2DIAG.SET_EFFECTS_SUBCOMMAND_ID)request.SubCommand)
            {
                case S700v2DIAG.SET_EFFECTS_SUBCOMMAND_ID.SET_SHH_ENABLED: state.SHHEnabled = value != 0; break;
                case S700v2DIAG.SET_EFFECTS_SUBCOMMAND_ID.SET_CHAT_BOOST_ENABLED: state.ChatBoostEnabled = value != 0; break;
                case S700v2DIAG.SET_EFFECTS_SUBCOMMAND_ID.SET_MIC_NOISE_GATE_ENABLED: state.MicNoiseGateEnabled = value != 0; break;
                case S700v2DIAG.SET_EFFECTS_SUBCOMMAND_ID.SET_MIC_MONITOR_ENABLED: state.MicMonitorEnabled = value != 0; break;
                case S700v2DIAG.SET_EFFECTS_SUBCOMMAND_ID.SET_MIC_MONITOR_LEVEL:
                    if (value > S700v2Settings.MIC_MONITOR_LEVEL_MAX) return DIAGAnswer.Failure();
                    state.MicMonitorLevel = value;
                    break;
                case S700v2DIAG.SET_EFFECTS_SUBCOMMAND_ID.SET_SHH_LEVEL:
                    if (value > S700v2Settings.SHH_LEVEL_MAX) return DIAGAnswer.Failure();
                    state.SHHLevel = value;
                    break;
                case S700v2DIAG.SET_EFFECTS_SUBCOMMAND_ID.SET_TONES_LEVEL:
                    if (value > S700v2Settings.ATTENUATION_MAX) return DIAGAnswer.Failure();
                    state.TonesLevel = value;
                    break;
                case S700v2DIAG.SET_EFFECTS_SUBCOMMAND_ID.SET_VOICE_PROMPTS_LEVEL:
                    if (value > S700v2Settings.ATTENUATION_MAX) return DIAGAnswer.Failure();
                    state.VoicePromptsLevel = value;
                    break;
                case S700v2DIAG.SET_EFFECTS_SUBCOMMAND_ID.SET_CHAT_INDEX:
                    // Only the Xbox models have a chat index.
                    if (!HasChatIndex || value > S700v2Settings.INDEX_MAX) return DIAGAnswer.Failure();
                    state.ChatIndex = value;
                    break;
                default:
                    Logger.W(string.Format("[{0}] Unsupported effect: {1}", Description, request));
                    return DIAGAnswer.Failure();
            }
            return DIAGAnswer.Success();
        }

        bool HasChatIndex => Model == S700v2Model.S700v2X || Model == S700v2Model.Quick7MXPBlack || Model == S700v2Model.Quick7MXPBlue;

        /// <summary>
        /// Slot 0 (the single remap) on every model; an MPP also has its PC and console slots.
        /// </summary>
        bool IsRemapSlot(int slot)
        {
            if (slot == S700v2DIAG.REMAP_SLOT_DEFAULT)
            {
                return true;
            }
            return IsMPP && (slot == S700v2Settings.PCSlot(IsFW107) || slot == S700v2Settings.ConsoleSlot(IsFW107));
        }

        bool IsEncoderFunction(int slot, byte function)
        {
            return slot == S700v2DIAG.REMAP_SLOT_DEFAULT
                ? Enum.IsDefined(typeof(S700V2_REMAPPABLE_ENCODER_FUNCTION), function)
                : Enum.IsDefined(typeof(MPP_REMAPPABLE_ENCODER_FUNCTION), function);
        }

        bool IsButtonFunction(int slot, byte function)
        {
            return slot == S700v2DIAG.REMAP_SLOT_DEFAULT
                ? Enum.IsDefined(typeof(S700V2_REMAPPABLE_BUTTON_FUNCTION), function)
                : Enum.IsDefined(typeof(MPP_REMAPPABLE_BUTTON_FUNCTION), function);
        }

        #endregion
    }
}
