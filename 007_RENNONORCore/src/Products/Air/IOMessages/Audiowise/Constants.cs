/*
 * Offsets and byte identifiers for Audiowise control messages. A message has a three-byte header
 * (flag byte, command id, payload length), then the payload. An error reply is four bytes, with
 * its code at index 3.
 */
namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise
{
    /// <summary>
    /// Each side lists TAP_ACTION's five actions in the same order, left at 0 to 4 and right at 5
    /// to 9, so RIGHT_HOLD_2_SECONDS is 3 + 5 = 8.
    /// </summary>
    public enum BUTTON_PRESS_INDEX : byte
    {
        LEFT_SINGLE_PRESS = 0,
        LEFT_DOUBLE_PRESS,
        LEFT_TRIPPLE_PRESS,
        LEFT_HOLD_2_SECONDS,
        LEFT_DOUBLE_PRESS_THEN_LONG_HOLD,

        RIGHT_SINGLE_PRESS,
        RIGHT_DOUBLE_PRESS,
        RIGHT_TRIPPLE_PRESS,
        RIGHT_HOLD_2_SECONDS,
        RIGHT_DOUBLE_PRESS_THEN_LONG_HOLD
    }

    public static class Constants
    {
        public const int MESSAGE_HEADER_SIZE = 3;
        public const int MESSAGE_SETCMD_NOTIFY_COMMAND_GROUP_MASKS_INDEX = 0;
        public const int MESSAGE_COMMAND_ID_INDEX = 1;
        public const int MESSAGE_PAYLOAD_LENGTH_INDEX = 2;
        public const int MESSAGE_PAYLOAD_START_INDEX = 3;
        public const int MESSAGE_ERROR_RESPONSE_SIZE = 4;
        public const int MESSAGE_ERROR_CODE_INDEX = 3;
        /// <summary>
        /// SET, NOTIFY YES and DSP use separate bits (0x80, 0x40, 0x01), so they can be ORed into
        /// byte 0; a notifying DSP set gives 0xC1.
        /// </summary>
        public enum SETCMD_MASK : byte
        {
            GET = 0x00,
            SET = 0x80
        }

        public enum COMMAND_GROUND_MASK : byte
        {
            DEVICE = 0x00,
            DSP = 0x01
        }

        public enum NOTIFY_MASK : byte
        {
            YES = 0x40,
            NO = 0x00
        }

        public enum DEVICE_COMMAND_ID : byte
        {
            FW_VERFSION = 0x01,
            BATTERY_LEVEL = 0x05,
            BUTTON_CONFIG = 0x40,
            GAMING_MODE = 0x80,
            SECONDARY_ADVERTISING_ENABLED = 0xC1
        }

        public enum DSP_COMMAND_ID : byte
        {
            EQ_PRESET = 0x00
        }
    }
}
