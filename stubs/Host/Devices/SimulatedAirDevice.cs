// Stand-in for an Audiowise unit on the phone's Bluetooth LE (008's AWDevice over a real earbud): an
// AirPearl or SYN Buds earbud (the products are a pair: the left earbud is the primary, the right one the
// secondary) or an AirChatty unit. It advertises its product's name (BLE_BASENAME) while plugged in (out of
// the case), is connected by the Core, and has the two GATT services of Core's Products/Air/Common.cs as
// channels: 0, the OTA service (every firmware), and 1, the CS service (AWCS firmware only; MP firmware,
// major version 0, lacks it). Each write is one request; the answer comes back later as a notification
// on the same channel, as GATT notifications arrive:
// - CS (Air/IOMessages/Audiowise/Constants.cs): [SET 0x80 | group, command ID, payload length, payload];
//   answered with [SET | group, command ID, length, payload], or with the 4-byte error reply
//   [SET | group, command ID, 1, 0xFF]. Battery levels also come unasked, as NOTIFY (0x40) events.
// - OTA (VELROVIO; Audiowise/OTA/Constants.cs): requests [0x50, 0x41, checksum, source, length,
//   success, command ID, parameters]; answers with a 13-byte header: the request's 7 bytes with this
//   unit as the source, a reserved byte, the little-endian length at bytes 8-9 of what follows it,
//   command group (10), command ID (11), status (12, 0 = success), then the data.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Air;
using AW = RENNONOR.Core.Products.Air.IOMessages.Audiowise.Constants;
using OTA = RENNONOR.Core.Products.Air.IOMessages.Audiowise.OTA.Constants;
using AirConstants = RENNONOR.Core.Products.Air.Constants;
using Version = RENNONOR.Core.Products.Version;

namespace RENNONOR.Host.Platform.Devices
{
    public class SimulatedAirDevice : SimulatedDevice
    {
        public const byte OTA_PREFIX_1 = 0x50;
        public const byte OTA_PREFIX_2 = 0x41;
        public const int OTA_REQUEST_HEADER_SIZE = 7;
        public const int OTA_REQUEST_COMMAND_ID_INDEX = 6;
        public const byte OTA_STATUS_SUCCESS = 0x00;
        public const byte OTA_STATUS_FAILURE = 0x01;
        public const byte CS_ERROR_CODE = 0xFF;

        static int _addresses;
        static readonly Dictionary<string, SimulatedAirDevice> _byAddress = new Dictionary<string, SimulatedAirDevice>();

        readonly object _rejectedLock = new object();
        readonly HashSet<byte> _rejectedCommandIDs = new HashSet<byte>();
        readonly string _address;

        public SimulatedAirDevice(string description, USB_PID productId, string bleBasename, AIRPEARL_SIDE side, Version firmwareVersion, AirSettings state = null)
            : base(description, USB_VID.SELRIMEX, productId, LOGICAL_TRANSPORT_TYPE.GATT)
        {
            BLEBasename = bleBasename;
            Side = side;
            FirmwareVersion = firmwareVersion;
            State = state ?? new AirSettings();

            _address = string.Format("5C:C6:E9:{0:X2}:{1:X2}:{2:X2}", 0xA0, (byte)(Interlocked.Increment(ref _addresses) >> 8), (byte)_addresses);
            lock (_byAddress)
            {
                _byAddress[_address] = this;
            }

            // What the earbud advertises and offers, described as an endpoint configuration does.
            Configuration.Remove(IODEVICE_CONFIGURATION_KEY.USB_VID);
            Configuration.Remove(IODEVICE_CONFIGURATION_KEY.USB_PID);
            Configuration.Remove(IODEVICE_CONFIGURATION_KEY.USB_INTERFACE_INDEX);
            Configuration.Remove(IODEVICE_CONFIGURATION_KEY.USB_LOGICAL_TRANSPORT_TYPE);
            Configuration[IODEVICE_CONFIGURATION_KEY.CHANNEL_COUNT] = 2;
            Configuration[IODEVICE_CONFIGURATION_KEY.CHANNEL_DESCRIPTIONS] = new[] { "OTA", "CS" };
            Configuration[IODEVICE_CONFIGURATION_KEY.ALLOWS_DUPLICATES] = true;
            Configuration[IODEVICE_CONFIGURATION_KEY.BLE_BASENAME] = bleBasename;
            Configuration[IODEVICE_CONFIGURATION_KEY.BLE_GATT_CHANNEL_SERVICE_UUID_STRS] = new[] { AirConstants.AW_BLE_OTA_GATT_SERVICE_UUID_STR, AirConstants.AW_BLE_CS_GATT_SERVICE_UUID_STR };
            Configuration[IODEVICE_CONFIGURATION_KEY.BLE_GATT_CHANNEL_TX_CHARACTERISTIC_UUID_STRS] = new[] { AirConstants.AW_BLE_OTA_GATT_TX_CHAR_UUID_STR, AirConstants.AW_BLE_CS_GATT_TX_CHAR_UUID_STR };
            Configuration[IODEVICE_CONFIGURATION_KEY.BLE_GATT_CHANNEL_RX_CHARACTERISTIC_UUID_STRS] = new[] { AirConstants.AW_BLE_OTA_GATT_RX_CHAR_UUID_STR, AirConstants.AW_BLE_CS_GATT_RX_CHAR_UUID_STR };
            Configuration[IODEVICE_CONFIGURATION_KEY.BLE_GATT_CHANNEL_PREFERRED_MTUS] = new[] { AirConstants.AW_BLE_OTA_GATT_PREFERRED_MTU, AirConstants.AW_BLE_CS_GATT_PREFERRED_MTU };
            Configuration[AW_IODEVICE_CONFIGURATION_KEY.AIRPEARL_SIDE] = side;
        }

        #region Variants

        static Version AWCSFirmware() => new Version { Major = 1, Minor = 2, Release = 5 };

        static Version MPFirmware() => new Version { Major = 0, Minor = 1, Release = 15 };

        /// <summary>
        /// A pair of AirPearl earbuds: the left (primary) one, paired with its right (secondary)
        /// one (Partner). mpFirmware: the factory firmware, without the CS service.
        /// </summary>
        public static SimulatedAirDevice AirPearl(bool mpFirmware = false)
        {
            return Pair("Simulated AirPearl", USB_PID.AIR_PEARL_TB, BLE_BASENAME.AIR_PEARL, mpFirmware ? MPFirmware() : AWCSFirmware());
        }

        public static SimulatedAirDevice SynBuds(bool mpFirmware = false)
        {
            return Pair("Simulated SYN Buds", USB_PID.SYN_BUDS, BLE_BASENAME.SYN_BUDS, mpFirmware ? MPFirmware() : AWCSFirmware());
        }

        public static SimulatedAirDevice AirChatty()
        {
            return new SimulatedAirDevice("Simulated AirChatty", USB_PID.AIR_CHATTY, BLE_BASENAME.AIR_CHATTY, AIRPEARL_SIDE.PRIMARY, new Version { Major = 1, Minor = 0, Release = 3 });
        }

        static SimulatedAirDevice Pair(string name, USB_PID productId, string bleBasename, Version firmwareVersion)
        {
            var left = new SimulatedAirDevice(name + " (left)", productId, bleBasename, AIRPEARL_SIDE.PRIMARY, firmwareVersion);
            var right = new SimulatedAirDevice(name + " (right)", productId, bleBasename, AIRPEARL_SIDE.SECONDARY,
                new Version { Major = firmwareVersion.Major, Minor = firmwareVersion.Minor, Release = firmwareVersion.Release }, left.State);
            left.Partner = right;
            right.Partner = left;
            return left;
        }

        /// <summary>
        /// The earbud or unit with this Bluetooth address, as the native OTA updater scans for it.
        /// </summary>
        public static SimulatedAirDevice WithAddress(string address)
        {
            if (address == null)
            {
                return null;
            }
            lock (_byAddress)
            {
                SimulatedAirDevice device;
                return _byAddress.TryGetValue(address, out device) ? device : null;
            }
        }

        #endregion

        #region Identity, state

        public string BLEBasename { get; }

        /// <summary>
        /// PRIMARY: the unit the phone talks to (the left earbud, or an AirChatty); SECONDARY: the
        /// right earbud, which follows the primary one.
        /// </summary>
        public AIRPEARL_SIDE Side { get; }

        /// <summary>
        /// The other earbud of the pair (null for an AirChatty).
        /// </summary>
        public SimulatedAirDevice Partner { get; private set; }

        /// <summary>
        /// The pair's settings, shared by both earbuds.
        /// </summary>
        public AirSettings State { get; }

        /// <summary>
        /// MP firmware (major version 0) has no CS service.
        /// </summary>
        public bool HasCSService => FirmwareVersion == null || FirmwareVersion.Major != 0;

        /// <summary>
        /// Command IDs (CS or OTA) the unit answers with its error reply, for tests of failed replies.
        /// </summary>
        public void RejectCommand(byte commandID, bool reject = true)
        {
            lock (_rejectedLock)
            {
                if (reject)
                {
                    _rejectedCommandIDs.Add(commandID);
                }
                else
                {
                    _rejectedCommandIDs.Remove(commandID);
                }
            }
        }

        bool IsRejected(byte commandID)
        {
            lock (_rejectedLock)
            {
                return _rejectedCommandIDs.Contains(commandID);
            }
        }

        /// <summary>
        /// Every request written to the unit, with its channel, oldest first.
        /// </summary>
        public IReadOnlyList<Tuple<int, byte[]>> Requests
        {
            get { lock (_requests) return _requests.ToArray(); }
        }

        readonly List<Tuple<int, byte[]>> _requests = new List<Tuple<int, byte[]>>();

        #endregion

        #region IIODevice over Bluetooth LE

        /// <summary>
        /// The Bluetooth address.
        /// </summary>
        public override object NativeIdentifier => _address;

        public override PHYSICAL_TRANSPORT_TYPE PhysicalTransportType => PHYSICAL_TRANSPORT_TYPE.BLE;

        public override HashSet<int> AvailableChannels => HasCSService
            ? new HashSet<int> { (int)AW_CHANNEL.OTA, (int)AW_CHANNEL.CS }
            : new HashSet<int> { (int)AW_CHANNEL.OTA };

        /// <summary>
        /// An endpoint configuration describes the unit when it looks for the name it advertises.
        /// </summary>
        public override bool Matches(Dictionary<string, object> configuration)
        {
            object basename;
            return configuration != null && configuration.TryGetValue(IODEVICE_CONFIGURATION_KEY.BLE_BASENAME, out basename) && BLEBasename.Equals(basename as string);
        }

        /// <summary>
        /// A GATT write to the channel's TX characteristic (at most its MTU less the 3-byte ATT
        /// header); the answer comes as a notification of the channel's RX characteristic after
        /// ResponseDelay.
        /// </summary>
        public override void WriteBuffer(byte[] buf, int channel = 0)
        {
            if (buf == null)
            {
                Post(() => RaiseError(Error.CODE.WRITE_FAIL, "Nothing to write."));
                return;
            }
            var state = ConnectionState;
            if (state != CONNECTION_STATE.CONNECTED)
            {
                Post(() => RaiseError(Error.CODE.BAD_STATE, "Cannot write data while in state: " + state));
                return;
            }
            if (!AvailableChannels.Contains(channel))
            {
                Post(() => RaiseError(Error.CODE.IO, string.Format("No GATT service for channel {0}.", channel)));
                return;
            }
            int maxLength = (channel == (int)AW_CHANNEL.CS ? AirConstants.AW_BLE_CS_GATT_PREFERRED_MTU : AirConstants.AW_BLE_OTA_GATT_PREFERRED_MTU) - 3;
            if (buf.Length > maxLength)
            {
                Post(() => RaiseError(Error.CODE.GATT_WRITE_INVALID_LENGTH, string.Format("A {0}-byte write does not fit the {1}-byte GATT payload.", buf.Length, maxLength)));
                return;
            }

            byte[] request = (byte[])buf.Clone();
            lock (_requests)
            {
                _requests.Add(Tuple.Create(channel, request));
            }
            RecordReceivedFrame(request);

            Post(() =>
            {
                byte[] answer = channel == (int)AW_CHANNEL.CS ? AnswerCS(request) : AnswerOTA(request);
                if (answer != null)
                {
                    Notify(answer, channel);
                }
            }, ResponseDelay);
        }

        /// <summary>
        /// A GATT notification; dropped unless connected.
        /// </summary>
        void Notify(byte[] data, int channel)
        {
            if (ConnectionState != CONNECTION_STATE.CONNECTED)
            {
                Logger.D(string.Format("[{0}] Notification dropped, not connected.", Description));
                return;
            }
            RaiseBufferReceived(data, channel);
        }

        /// <summary>
        /// Not used over the air (the unit has no HID reports).
        /// </summary>
        protected override byte[] OnOutputReport(byte[] report)
        {
            return null;
        }

        #endregion

        #region Battery events

        /// <summary>
        /// The earbuds' levels change: each connected unit with the CS service reports them as a
        /// battery event.
        /// </summary>
        public void ReportBatteryLevels(byte leftPercent, byte rightPercent)
        {
            State.LeftBatteryPercent = leftPercent;
            State.RightBatteryPercent = rightPercent;
            foreach (var unit in new[] { this, Partner }.Where(u => u != null && u.HasCSService))
            {
                unit.Post(() => unit.Notify(new byte[]
                {
                    (byte)AW.NOTIFY_MASK.YES | (byte)AW.COMMAND_GROUND_MASK.DEVICE,
                    (byte)AW.DEVICE_COMMAND_ID.BATTERY_LEVEL,
                    2, leftPercent, rightPercent
                }, (int)AW_CHANNEL.CS));
            }
        }

        #endregion

        #region CS service

        byte[] AnswerCS(byte[] request)
        {
            if (request.Length < AW.MESSAGE_HEADER_SIZE || request.Length != AW.MESSAGE_HEADER_SIZE + request[AW.MESSAGE_PAYLOAD_LENGTH_INDEX])
            {
                Logger.W(string.Format("[{0}] Malformed CS request ignored: {1}", Description, BitConverter.ToString(request)));
                return null;
            }
            byte masks = (byte)(request[AW.MESSAGE_SETCMD_NOTIFY_COMMAND_GROUP_MASKS_INDEX] & ~(byte)AW.NOTIFY_MASK.YES);
            byte commandID = request[AW.MESSAGE_COMMAND_ID_INDEX];
            byte[] payload = request.Skip(AW.MESSAGE_PAYLOAD_START_INDEX).ToArray();
            bool set = (masks & (byte)AW.SETCMD_MASK.SET) != 0;
            bool dsp = (masks & (byte)AW.COMMAND_GROUND_MASK.DSP) != 0;

            if (IsRejected(commandID))
            {
                return CSReply(masks, commandID, CS_ERROR_CODE);
            }

            if (dsp)
            {
                if (commandID == (byte)AW.DSP_COMMAND_ID.EQ_PRESET)
                {
                    if (!set)
                    {
                        return CSReply(masks, commandID, (byte)State.AudioPreset);
                    }
                    // The earbuds hold the presets up to the custom one.
                    if (payload.Length == 1 && payload[0] <= (byte)AUDIO_PRESET_MODE.CUSTOM_EQ)
                    {
                        State.AudioPreset = (AUDIO_PRESET_MODE)payload[0];
                        return CSReply(masks, commandID);
                    }
                }
                return CSReply(masks, commandID, CS_ERROR_CODE);
            }

            switch ((AW.DEVICE_COMMAND_ID)commandID)
            {
                case AW.DEVICE_COMMAND_ID.FW_VERFSION when !set:
                    {
                        var left = Side == AIRPEARL_SIDE.PRIMARY || Partner == null ? this : Partner;
                        var right = Partner == null ? this : left.Partner;
                        return CSReply(masks, commandID,
                            (byte)left.FirmwareVersion.Major, (byte)left.FirmwareVersion.Minor, (byte)left.FirmwareVersion.Release,
                            (byte)right.FirmwareVersion.Major, (byte)right.FirmwareVersion.Minor, (byte)right.FirmwareVersion.Release);
                    }
                case AW.DEVICE_COMMAND_ID.BATTERY_LEVEL when !set:
                    return CSReply(masks, commandID, State.LeftBatteryPercent, State.RightBatteryPercent);
                case AW.DEVICE_COMMAND_ID.BUTTON_CONFIG:
                    if (!set)
                    {
                        return CSReply(masks, commandID, State.ButtonFunctionBytes);
                    }
                    if (payload.Length == AirSettings.BUTTON_SLOT_COUNT)
                    {
                        State.ButtonFunctionBytes = payload;
                        return CSReply(masks, commandID);
                    }
                    break;
                case AW.DEVICE_COMMAND_ID.GAMING_MODE:
                    if (!set)
                    {
                        return CSReply(masks, commandID, (byte)(State.GameModeEnabled ? 1 : 0));
                    }
                    if (payload.Length == 1)
                    {
                        State.GameModeEnabled = payload[0] != 0;
                        return CSReply(masks, commandID);
                    }
                    break;
                case AW.DEVICE_COMMAND_ID.SECONDARY_ADVERTISING_ENABLED when set:
                    if (payload.Length == 1)
                    {
                        State.SecondaryAdvertisingEnabled = payload[0] != 0;
                        // The secondary earbud shows up for the firmware update (out of the case).
                        if (State.SecondaryAdvertisingEnabled && Partner != null && Side == AIRPEARL_SIDE.PRIMARY)
                        {
                            Partner.Plug();
                        }
                        return CSReply(masks, commandID);
                    }
                    break;
            }
            return CSReply(masks, commandID, CS_ERROR_CODE);
        }

        static byte[] CSReply(byte masks, byte commandID, params byte[] payload)
        {
            var reply = new byte[AW.MESSAGE_HEADER_SIZE + payload.Length];
            reply[AW.MESSAGE_SETCMD_NOTIFY_COMMAND_GROUP_MASKS_INDEX] = masks;
            reply[AW.MESSAGE_COMMAND_ID_INDEX] = commandID;
            reply[AW.MESSAGE_PAYLOAD_LENGTH_INDEX] = (byte)payload.Length;
            Array.Copy(payload, 0, reply, AW.MESSAGE_PAYLOAD_START_INDEX, payload.Length);
            return reply;
        }

        #endregion

        #region OTA service

        byte[] AnswerOTA(byte[] request)
        {
            if (request.Length < OTA_REQUEST_HEADER_SIZE || request[0] != OTA_PREFIX_1 || request[1] != OTA_PREFIX_2)
            {
                Logger.W(string.Format("[{0}] Malformed OTA request ignored: {1}", Description, BitConverter.ToString(request)));
                return null;
            }
            byte commandID = request[OTA_REQUEST_COMMAND_ID_INDEX];
            if (IsRejected(commandID))
            {
                return OTAReply(request, OTA_STATUS_FAILURE);
            }

            switch ((OTA.COMMAND_ID)commandID)
            {
                case OTA.COMMAND_ID.GET_IMAGE_VERSION:
                    // The application firmware's release travels in the fourth byte (GetMCUVersionTask);
                    // MP firmware reports its version as it is.
                    return HasCSService
                        ? OTAReply(request, OTA_STATUS_SUCCESS, (byte)FirmwareVersion.Major, (byte)FirmwareVersion.Minor, 0, (byte)FirmwareVersion.Release)
                        : OTAReply(request, OTA_STATUS_SUCCESS, (byte)FirmwareVersion.Major, (byte)FirmwareVersion.Minor, (byte)FirmwareVersion.Release, 0);
                case OTA.COMMAND_ID.GET_BATTERY_VOLTAGES:
                    {
                        ushort millivolts = State.BatteryMillivolts;
                        return OTAReply(request, OTA_STATUS_SUCCESS, (byte)millivolts, (byte)(millivolts >> 8));
                    }
                case OTA.COMMAND_ID.GET_GRS_STATUS:
                    return OTAReply(request, OTA_STATUS_SUCCESS, (byte)GRSStatus);
                case OTA.COMMAND_ID.REBOOT:
                    {
                        bool both = request.Length > OTA_REQUEST_HEADER_SIZE && request[OTA_REQUEST_HEADER_SIZE] != 0;
                        Reboot();
                        if (both)
                        {
                            Partner?.Reboot();
                        }
                        return OTAReply(request, OTA_STATUS_SUCCESS);
                    }
            }
            return OTAReply(request, OTA_STATUS_FAILURE);
        }

        /// <summary>
        /// Left primary and right secondary while both earbuds are out of the case; an earbud alone
        /// runs standalone. AirChatty is a standalone unit.
        /// </summary>
        public OTA.GRS_STATUS GRSStatus
        {
            get
            {
                bool linked = Partner != null && Partner.IsPlugged;
                if (Side == AIRPEARL_SIDE.PRIMARY)
                {
                    return linked ? OTA.GRS_STATUS.GRS_L_PRIMARY : OTA.GRS_STATUS.STANDALONE_LEFT;
                }
                return linked ? OTA.GRS_STATUS.GRS_R_SSECONDARY : OTA.GRS_STATUS.STANDALONE_RIGHT;
            }
        }

        byte[] OTAReply(byte[] request, byte status, params byte[] data)
        {
            int length = 3 + data.Length;
            var reply = new byte[OTA.INCOMING_MESSAGE_DATA_LENGTH_INDEX + 2 + length];
            Array.Copy(request, reply, OTA_REQUEST_HEADER_SIZE);
            reply[3] = (byte)(Side + 1);
            reply[5] = status;
            reply[OTA.INCOMING_MESSAGE_DATA_LENGTH_INDEX] = (byte)length;
            reply[OTA.INCOMING_MESSAGE_DATA_LENGTH_INDEX + 1] = (byte)(length >> 8);
            reply[OTA.INCOMING_MESSAGE_DATA_START_INDEX - 1] = 0x01;
            reply[OTA.INCOMING_MESSAGE_DATA_START_INDEX] = request[OTA_REQUEST_COMMAND_ID_INDEX];
            reply[OTA.INCOMING_MESSAGE_STATUS_INDEX] = status;
            Array.Copy(data, 0, reply, OTA.INCOMING_MESSAGE_PAYLOAD_START_INDEX, data.Length);
            reply[2] = (byte)reply.Skip(3).Sum(b => b);
            return reply;
        }

        #endregion

        #region Firmware over the air

        /// <summary>
        /// The image the OTA updater wrote last (in FirmwareImages under "IMG" once the unit is back).
        /// </summary>
        public byte[] FirmwareImage => _writtenImage;

        byte[] _writtenImage;
        bool _awaitingScan;

        /// <summary>
        /// The updater has written and checked the whole image: the unit keeps it and restarts into
        /// it (off the air for RebootDelay). A restarted unit is a new advertisement, found (plugged
        /// in) only by the phone's next scan, as 008's BLEDevice is DETACHED until discovery sees it;
        /// a pair restarted together comes back together, linked again (the primary brings its secondary).
        /// </summary>
        public void CompleteOTA(byte[] image)
        {
            _writtenImage = (byte[])image.Clone();
            _awaitingScan = true;
            Post(Unplug);
            if (Side == AIRPEARL_SIDE.SECONDARY && Partner != null && Partner._awaitingScan)
            {
                return;
            }
            Post(() => Task.Run(async () =>
            {
                while (!(Xamarin.Forms.DependencyService.Get<IIODeviceManager>() is IODeviceManager manager && manager.IsDiscovering)
                    || (Partner != null && !Partner.IsPlugged && !Partner._awaitingScan))
                {
                    await Task.Delay(RebootDelay).ConfigureAwait(false);
                }
                if (Partner != null && Partner._awaitingScan)
                {
                    Partner.Restarted();
                }
                Restarted();
            }), RebootDelay);
        }

        /// <summary>
        /// The unit runs the version its image names: the images served (FirmwareServer's data) are
        /// the text "&lt;unit&gt; firmware &lt;major&gt;.&lt;minor&gt;.&lt;release&gt;". An image naming
        /// none leaves the unit on its version.
        /// </summary>
        void Restarted()
        {
            _awaitingScan = false;
            var named = Regex.Match(Encoding.ASCII.GetString(_writtenImage), @"firmware (\d+)\.(\d+)\.(\d+)");
            var version = named.Success
                ? new Version { Major = int.Parse(named.Groups[1].Value), Minor = int.Parse(named.Groups[2].Value), Release = int.Parse(named.Groups[3].Value) }
                : FirmwareVersion;
            CompleteFirmwareUpdate(version, new Dictionary<string, byte[]> { { "IMG", _writtenImage } });
        }

        #endregion

        public override string ToString()
        {
            return string.Format("{0} [{1}, {2}, {3}]", Description, _address, BLEBasename, ConnectionState);
        }
    }
}
