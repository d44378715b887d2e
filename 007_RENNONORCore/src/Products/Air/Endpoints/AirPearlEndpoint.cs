using System;
using System.Collections.Generic;
using System.Threading;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS;
using AWConstants = RENNONOR.Core.Products.Air.IOMessages.Audiowise.Constants;
using OTAConstants = RENNONOR.Core.Products.Air.IOMessages.Audiowise.OTA.Constants;

namespace RENNONOR.Core.Products.Air.Endpoints
{
    /// <summary>
    /// One earbud over Bluetooth LE. The earbud has two GATT services, used as two channels (see
    /// AW_CHANNEL): channel 0 is the OTA service, which every firmware has and which carries the
    /// VELROVIO messages (version, battery voltage, GRS status, reboot); channel 1 is the Audiowise
    /// CS service, which only the AWCS firmware has, and which carries the CS messages (3-byte
    /// header: masks, command ID, payload length) and the battery events.
    /// A product with two earbuds holds two of these endpoints. Both describe the same advertised
    /// name, so each instance has its own configuration and its own name: the device manager hands
    /// each one the next earbud it finds.
    /// </summary>
    public class AirPearlEndpoint : ProductEndpoint
    {
        /// <summary>
        /// 008's device class for Audiowise earbuds (a BLEDevice the OTA updater can drive).
        /// </summary>
        const string AW_DEVICE_CLASS_NAME = "RENNONOR.Platform.Android.Bluetooth.AWDevice";

        static int _instances;

        readonly int _instance;

        Dictionary<string, object> _ioDeviceConfiguration;

        public AirPearlEndpoint()
        {
            _instance = Interlocked.Increment(ref _instances);
        }

        /// <summary>
        /// The name the earbuds advertise.
        /// </summary>
        protected virtual string BLEBasename => BLE_BASENAME.AIR_PEARL;

        protected virtual string GenericName => "AirPearl Earbud";

        /// <summary>
        /// Unique per instance, so the two earbud endpoints of a product are told apart (endpoints
        /// compare by type and name).
        /// </summary>
        public override string Name => $"{GenericName} <{_instance}>";

        /// <summary>
        /// Cached, so the device manager finds it again by its identifier.
        /// </summary>
        Dictionary<string, object> IODeviceConfiguration
        {
            get
            {
                return _ioDeviceConfiguration ?? (_ioDeviceConfiguration = new Dictionary<string, object>()
                {
                    { IODEVICE_CONFIGURATION_KEY.GENERIC_NAME, GenericName },
                    { IODEVICE_CONFIGURATION_KEY.DESCRIPTION, Name },
                    { IODEVICE_CONFIGURATION_KEY.IDENTIFIER_UUID_STR, Guid.NewGuid().ToString() },
                    { IODEVICE_CONFIGURATION_KEY.CUSTOM_CLASS_NAME, AW_DEVICE_CLASS_NAME },
                    { IODEVICE_CONFIGURATION_KEY.CHANNEL_COUNT, 2 },
                    { IODEVICE_CONFIGURATION_KEY.CHANNEL_DESCRIPTIONS, new string[] { "OTA", "CS" } },
                    // Both earbuds advertise the same name.
                    { IODEVICE_CONFIGURATION_KEY.ALLOWS_DUPLICATES, true },
                    { IODEVICE_CONFIGURATION_KEY.BLE_BASENAME, BLEBasename },
                    { IODEVICE_CONFIGURATION_KEY.BLE_REQUIRE_CLASSIC_COUNTERPART, false },
                    { IODEVICE_CONFIGURATION_KEY.BLE_MINIMUM_RSSI_THRESHOLD, -70 },
                    // The CS service is missing on MP firmware (GetMCUVersionTask checks for it).
                    { IODEVICE_CONFIGURATION_KEY.BLE_GATT_CHANNEL_REQUIRED, new bool[] { true, false } },
                    { IODEVICE_CONFIGURATION_KEY.BLE_GATT_CHANNEL_SERVICE_UUID_STRS, new string[] { Constants.AW_BLE_OTA_GATT_SERVICE_UUID_STR, Constants.AW_BLE_CS_GATT_SERVICE_UUID_STR } },
                    { IODEVICE_CONFIGURATION_KEY.BLE_GATT_CHANNEL_TX_CHARACTERISTIC_UUID_STRS, new string[] { Constants.AW_BLE_OTA_GATT_TX_CHAR_UUID_STR, Constants.AW_BLE_CS_GATT_TX_CHAR_UUID_STR } },
                    { IODEVICE_CONFIGURATION_KEY.BLE_GATT_CHANNEL_RX_CHARACTERISTIC_UUID_STRS, new string[] { Constants.AW_BLE_OTA_GATT_RX_CHAR_UUID_STR, Constants.AW_BLE_CS_GATT_RX_CHAR_UUID_STR } },
                    { IODEVICE_CONFIGURATION_KEY.BLE_GATT_CHANNEL_PREFERRED_MTUS, new int[] { Constants.AW_BLE_OTA_GATT_PREFERRED_MTU, Constants.AW_BLE_CS_GATT_PREFERRED_MTU } },
                });
            }
        }

        public override List<Dictionary<string, object>> IODeviceConfigurations => new List<Dictionary<string, object>>() { IODeviceConfiguration };

        public override int IOMessageDefaultResponseTimeout => 1500;

        /// <summary>
        /// CS messages go to the CS service, the VELROVIO (OTA) messages to the OTA service.
        /// </summary>
        protected override int ChannelForOutgoingMessage(OutgoingIOMessage msg)
        {
            return msg is OutgoingAWCSMessage ? (int)AW_CHANNEL.CS : (int)AW_CHANNEL.OTA;
        }

        /// <summary>
        /// Cuts every complete message of the channel out of the accumulated bytes: a CS message is
        /// its 3-byte header and the payload length at byte 2; an OTA message runs to byte 9 and
        /// then as many bytes as the little-endian length at bytes 8-9 says.
        /// </summary>
        protected override void OnIncomingAccumBufferUpdated(int channel = 0)
        {
            Logger.T();
            lock (LOCK_IncomingAccumBuffer)
            {
                if (IncomingAccumBuffer == null)
                {
                    Logger.E("IncomingAccumBuffer is null!");
                    return;
                }

                int length;
                while ((length = MessageLength(IncomingAccumBuffer, channel)) > 0 && IncomingAccumBuffer.Count >= length)
                {
                    var incomingBuf = IncomingAccumBuffer.GetRange(0, length).ToArray();
                    IncomingAccumBuffer.RemoveRange(0, length);

                    OnIncomingMessageBufferReceived(incomingBuf, channel);
                }

                CheckDispatchMessage();
            }
        }

        /// <summary>
        /// Length of the message at the start of the buffer, or 0 while its header is incomplete.
        /// </summary>
        static int MessageLength(List<byte> buf, int channel)
        {
            if (channel == (int)AW_CHANNEL.CS)
            {
                if (buf.Count < AWConstants.MESSAGE_HEADER_SIZE)
                {
                    return 0;
                }
                return AWConstants.MESSAGE_PAYLOAD_START_INDEX + buf[AWConstants.MESSAGE_PAYLOAD_LENGTH_INDEX];
            }

            int lengthIndex = OTAConstants.INCOMING_MESSAGE_DATA_LENGTH_INDEX;
            if (buf.Count < lengthIndex + 2)
            {
                return 0;
            }
            return lengthIndex + 2 + (buf[lengthIndex] | buf[lengthIndex + 1] << 8);
        }

        /// <summary>
        /// A CS message with the NOTIFY bit in byte 0 is an event: the registered event whose
        /// command group and ID it carries.
        /// </summary>
        protected override EventIOMessage EventMessageForBuffer(byte[] incomingBuf, int channel = 0)
        {
            if (RegisteredEventMessages == null || incomingBuf.Length < AWConstants.MESSAGE_HEADER_SIZE)
            {
                return null;
            }

            byte masks = incomingBuf[AWConstants.MESSAGE_SETCMD_NOTIFY_COMMAND_GROUP_MASKS_INDEX];
            if ((masks & (byte)AWConstants.NOTIFY_MASK.YES) == 0)
            {
                return null;
            }

            foreach (var registered in RegisteredEventMessages)
            {
                if (registered is EventAWCSMessage e &&
                    e.CommandID == incomingBuf[AWConstants.MESSAGE_COMMAND_ID_INDEX] &&
                    e.CommandGroup_Mask == (masks & (byte)AWConstants.COMMAND_GROUND_MASK.DSP))
                {
                    return e;
                }
            }
            return null;
        }
    }
}
