/*
 * Framing offsets and byte values for the OTA channel's messages: a 7-byte outgoing header, and a
 * 13-byte incoming header that carries a data length and a status. It also holds the command ids,
 * plus the GRS status byte with its single-bit masks and their two-value results.
 */
namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.OTA
{
    public static class Constants
    {
        public const int OUTGOING_MESSAGE_HEADER_SIZE = 7;

        /// <summary>
        /// The status is the last incoming header byte (index 12), so the payload begins right
        /// after it at index 13, which equals the header size.
        /// </summary>
        public const int INCOMING_MESSAGE_HEADER_SIZE = 13;
        public const int INCOMING_MESSAGE_STATUS_INDEX = 12;
        public const int INCOMING_MESSAGE_DATA_LENGTH_INDEX = 8;
        public const int INCOMING_MESSAGE_DATA_START_INDEX = 11;

        public const int INCOMING_MESSAGE_PAYLOAD_START_INDEX = 13;

        public enum COMMAND_ID : byte
        {
            GET_IMAGE_VERSION = 0x34,
            GET_BATTERY_VOLTAGES = 0x31,
            GET_GRS_STATUS = 0x33,
            SET_OTA_MODE = 0x30,
            REBOOT = 0x3c,
        }

        public enum GRS_STATUS : byte
        {
            STANDALONE_LEFT = 0x00,
            STANDALONE_RIGHT = 0x01,
            GRS_L_PRIMARY = 0x02,
            GRS_L_SECONDARY = 0x03,
            GRS_R_PRIMARY = 0x04,
            GRS_R_SSECONDARY = 0x05,
            UNKNOWN = 0x06,
            // No status byte is given for it, so it takes the next free value.
            DISCONNECTED = 0x07,
        }

        /// <summary>
        /// The masks are distinct single bits (1, 2, 4), so each can be tested on its own with a
        /// bitwise AND.
        /// </summary>
        public enum GRS_STATUS_MASK : byte
        {
            LEFT_RIGHT = 0x01,
            STANDALONE_GRS = 0x02,
            PRIMARY_SECONDARY = 0x04,
        }

        public enum GRS_STATUS_LEFT_RIGHT : byte
        {
            LEFT = 0x00,
            RIGHT = 0x01,
        }

        public enum GRS_STATUS_STANDALONE_GRS : byte
        {
            STANDALONE = 0x00,
            GRS = 0x01,
        }

        public enum GRS_STATUS_PRIMARY_SECONDARY : byte
        {
            PRIMARY = 0x00,
            SECONDARY = 0x01,
        }
    }
}
