// Stand-in for an Atlas headset on USB, VID 0x10F5: Dagger (a wired headset whose CNX audio chip shows a
// HID interface only as a sign of presence, so nothing is written to it: HID_PRESENCE_ONLY), the Longbow
// transmitter (a dongle whose PIC32 speaks DIAG) or the Longbow receiver (the headset, on USB). Each one is
// also a USB audio device (USBAudioDevice) while it is plugged in: Windows' volumes and mutes of the
// headset, which the Atlas Core reads and sets through IWin32AudioManager.
// DIAG (Longbow): the firmware version (READ_SYSTEM_INFO / FW_VERSION_HEARTBEAT, payload [major, minor,
// revision], status 0x02) and the X2 config command 0xDD (frame [0xDD, size, group, config, state]: config
// 0x0D mic monitor, 0x0E SHH), which an Atlas headset answers with status 0x83 (the Atlas rule of
// SetMicMonitorEnabledIncomingMessage), echoing the config byte where a response carries its sub-command.
// Events (frame [event ID, dst, src, payload...]): the transmitter reports its radio link to the headset
// (0xE6 from TRANSMITTER, payload[1] 1/0), the headset its battery (0xE6 from HEADSET, payload[1] level 0-5),
// its mic boom (0xE0, payload[1] 0 = attached), a press of the remappable button (0xE1) and a roll of the
// remappable encoder (0xE2, payload[1] direction).
using System;
using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Atlas;
using AtlasDIAG = RENNONOR.Core.Products.Atlas.IOMessages.DIAG.Constants;
using DIAG = RENNONOR.Core.Products.IOMessages.DIAG.Constants;
using HaloDIAG = RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using Version = RENNONOR.Core.Products.Version;

namespace RENNONOR.Host.Platform.Devices
{
    public enum AtlasModel
    {
        Dagger,
        LongbowTX,
        LongbowRX
    }

    public class SimulatedAtlas : SimulatedDIAGHeadset
    {
        /// <summary>
        /// The status an Atlas headset answers its X2 config command with.
        /// </summary>
        public const byte ATLAS_STATUS_SUCCESS = 0x83;

        public const byte X2_CONFIG_MIC_MONITOR = 0x0D;
        public const byte X2_CONFIG_SHH = 0x0E;

        public SimulatedAtlas(AtlasModel model, USB_PID productId, string description, Version firmwareVersion = null)
            : base(description, USB_VID.SELRIMEX, productId)
        {
            Model = model;
            FirmwareVersion = firmwareVersion ?? new Version { Major = 1, Minor = 0, Release = 7 };
            State = new AtlasSettings();
            Audio = new USBAudioDevice(description, (ushort)USB_VID.SELRIMEX, (ushort)productId);
            if (model == AtlasModel.Dagger)
            {
                Configuration[IODEVICE_CONFIGURATION_KEY.HID_PRESENCE_ONLY] = true;
            }
            ConnectionStateChanged += (sender, e) =>
            {
                if (e.NewState == CONNECTION_STATE.DETACHED)
                {
                    Audio.Unplug();
                }
            };
        }

        #region Variants

        public static SimulatedAtlas Dagger()
        {
            return new SimulatedAtlas(AtlasModel.Dagger, USB_PID.DAGGER_APP, "Simulated Dagger");
        }

        /// <summary>
        /// The dongle, with its headset on the air.
        /// </summary>
        public static SimulatedAtlas LongbowTX()
        {
            var transmitter = new SimulatedAtlas(AtlasModel.LongbowTX, USB_PID.LONGBOW_TX_APP, "Simulated Longbow TX");
            transmitter.State.HeadsetLinked = true;
            return transmitter;
        }

        public static SimulatedAtlas LongbowRX()
        {
            return new SimulatedAtlas(AtlasModel.LongbowRX, USB_PID.LONGBOW_RX_APP, "Simulated Longbow RX");
        }

        #endregion

        public AtlasModel Model { get; }

        public AtlasSettings State { get; }

        /// <summary>
        /// The headset's Windows audio endpoints.
        /// </summary>
        public USBAudioDevice Audio { get; }

        protected override void OnPlugged()
        {
            Audio.Plug();
        }

        #region Requests

        protected override byte SuccessStatus(DIAGRequest request)
        {
            return request.Command == (byte)AtlasDIAG.COMMAND_ID.SET_MIC_MONITOR_ENABLED ? ATLAS_STATUS_SUCCESS : SimulatedDIAGHeadset.STATUS_SUCCESS;
        }

        protected override DIAGAnswer Answer(DIAGRequest request)
        {
            switch (request.Command)
            {
                case (byte)HaloDIAG.COMMAND_ID.READ_SYSTEM_INFO:
                    if (request.SubCommand != (byte)HaloDIAG.READ_SYSTEM_INFO_SUBCOMMAND_ID.FW_VERSION_HEARTBEAT)
                    {
                        return DIAGAnswer.Failure();
                    }
                    return DIAGAnswer.Success((byte)FirmwareVersion.Major, (byte)FirmwareVersion.Minor, (byte)FirmwareVersion.Release);
                case (byte)AtlasDIAG.COMMAND_ID.SET_MIC_MONITOR_ENABLED:
                    // [0xDD, size, group, config, state]: the config byte sits where a DIAG request
                    // carries its sub-command, the state is payload[0].
                    lock (State.SyncRoot)
                    {
                        switch (request.SubCommand)
                        {
                            case X2_CONFIG_MIC_MONITOR:
                                State.MicMonitorEnabled = request[0] != 0;
                                return DIAGAnswer.Success();
                            case X2_CONFIG_SHH:
                                State.SHHEnabled = request[0] != 0;
                                return DIAGAnswer.Success();
                            default:
                                return DIAGAnswer.Failure();
                        }
                    }
                default:
                    Logger.W(string.Format("[{0}] Unknown command: {1}", Description, request));
                    return DIAGAnswer.None;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// The transmitter's headset comes on (or goes off) the air; the transmitter reports it.
        /// </summary>
        public void LinkHeadset(bool linked)
        {
            lock (State.SyncRoot)
            {
                State.HeadsetLinked = linked;
            }
            RaiseEvent((byte)AtlasDIAG.EVENT_ID.RX_CONNECTION_STATUS_BATTERY_LEVEL, DIAG.DIAG_ADDRESS.TRANSMITTER, (byte)(linked ? 1 : 0));
        }

        /// <summary>
        /// The headset reports its battery level, 0 to 5 (through the transmitter for a Longbow TX).
        /// </summary>
        public void ReportBattery(byte level)
        {
            lock (State.SyncRoot)
            {
                State.BatteryLevel = level;
            }
            RaiseEvent((byte)AtlasDIAG.EVENT_ID.RX_CONNECTION_STATUS_BATTERY_LEVEL, DIAG.DIAG_ADDRESS.HEADSET, level);
        }

        public void AttachMicBoom(bool attached)
        {
            lock (State.SyncRoot)
            {
                State.MicBoomAttached = attached;
            }
            RaiseEvent((byte)AtlasDIAG.EVENT_ID.MIC_BOOM_ATTACHMENT_STATE, DIAG.DIAG_ADDRESS.HEADSET, (byte)(attached ? 0 : 1));
        }

        public void PressRemappableButton()
        {
            RaiseEvent((byte)AtlasDIAG.EVENT_ID.REMAPPABLE_BUTTON_PRESSED, DIAG.DIAG_ADDRESS.HEADSET, 0);
        }

        public void RollRemappableEncoder(REMAPPABLE_ENCODER_ROLL_DIRECTION direction)
        {
            RaiseEvent((byte)AtlasDIAG.EVENT_ID.REMAPPABLE_ENCODER_ROLLED, DIAG.DIAG_ADDRESS.HEADSET, (byte)direction);
        }

        /// <summary>
        /// [event ID, dst = the host (USB_HEADSET), src, 0, value], queued after what the device is
        /// answering.
        /// </summary>
        void RaiseEvent(byte eventId, DIAG.DIAG_ADDRESS source, byte value)
        {
            byte[] frame = new byte[REPORT_SIZE];
            frame[DIAG.MESSAGE_COMMAND_ID_INDEX] = eventId;
            frame[DIAG.OUTGOING_MESSAGE_DST_INDEX] = (byte)DIAG.DIAG_ADDRESS.USB_HEADSET;
            frame[DIAG.OUTGOING_MESSAGE_SRC_INDEX] = (byte)source;
            frame[DIAG.OUTGOING_MESSAGE_HEADER_SIZE_WITHOUT_SUBCOMMAND_ID + 1] = value;
            Post(() => SendInputReport(frame));
        }

        #endregion
    }
}
