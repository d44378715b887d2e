namespace RENNONOR.Core.Products.IOMessages.DIAG
{
    /// <summary>
    /// Frame layout shared by outgoing and incoming DIAG messages. Both frame types total 64 bytes.
    /// </summary>
    public static class Constants
    {

        /**
         * PayloadIndex = 0 for commandID.
         */
        public const int MESSAGE_COMMAND_ID_INDEX = 0;

        /*
         * Outgoing Message
         *
         **/
        public enum COMMAND_ID : byte
        {
            /// <summary>
            /// Several products reuse this value, so a code only has meaning together with the
            /// product's own constants.
            /// </summary>
            GET_SETTINGS = 0xA1,
            SET_GAME_CHAT_MIX = 0x98,
            SET_GAME_CUSTOM_EQ = 0xBC,
            SET_MIC_NOISE_GATE_ENABLED = 0xB8
        }

        // CommandID = 1-byte, DST = 1-byte, SRC = 1-byte, Payload = 60, SubCmdID = 1
        public const int OUTGOING_MESSAGE_HEADER_SIZE = 4;
        /// <summary>
        /// This is 4 - 1 = 3 bytes. It is used when the sub-command ID travels inside the payload
        /// instead of the header.
        /// </summary>
        public const int OUTGOING_MESSAGE_HEADER_SIZE_WITHOUT_SUBCOMMAND_ID = (OUTGOING_MESSAGE_HEADER_SIZE - 1);
        public const int OUTGOING_MESSAGE_PAYLOAD_SIZE = 60;
        /// <summary>
        /// This is 60 + 1 = 61 bytes, the payload size once it also carries the sub-command ID.
        /// </summary>
        public const int OUTGOING_MESSAGE_PAYLOAD_SIZE_WITH_SUBCOMMAND_IN_PAYLOAD = OUTGOING_MESSAGE_PAYLOAD_SIZE + 1;
        /// <summary>
        /// This is 4 + 60 = 64 bytes, the full outgoing frame.
        /// </summary>
        public const int OUTGOING_MESSAGE_SIZE = (OUTGOING_MESSAGE_HEADER_SIZE + OUTGOING_MESSAGE_PAYLOAD_SIZE);
        public const int OUTGOING_MESSAGE_DST_INDEX = 1;
        public const int OUTGOING_MESSAGE_SRC_INDEX = 2;
        /// <summary>
        /// The sub-command byte directly follows SRC in the outgoing header.
        /// </summary>
        public const int OUTGOING_MESSAGE_SUB_COMMAND_ID_INDEX = 3;

        // Possible Destinations
        public enum DIAG_ADDRESS: byte
        {
            /// <summary>
            /// The declaration order here does not follow the numeric order. Only the byte values
            /// matter on the wire.
            /// </summary>
            USB_HEADSET = 0x1,
            BLUETOOTH = 0x2,
            USB_BASE_PC = 0x6,
            NXH_RADIO = 0x7,
            NXH_PLE_RADIO = 0x17,
            NONE = 0,
            HEADSET = 3,
            TRANSMITTER = 4,
            BROADCAST = 9,
        }

        /*
         * Incoming Message
         *
         * SubCommandID/Status bits are reserved only for response messages from device.
         * The bits are not needed for the commands to the device.
         *
         */
        // CommandID = 1-byte, DST = 1-byte, SRC = 1-byte, Status = 1, SubCmdID = 1, Payload = 59
        public const int INCOMING_MESSAGE_HEADER_SIZE = 5;
        public const int INCOMING_MESSAGE_PAYLOAD_SIZE = 59;
        /// <summary>
        /// This is 5 + 59 = 64 bytes, the same frame length as outgoing messages.
        /// </summary>
        public const int INCOMING_MESSAGE_SIZE = (INCOMING_MESSAGE_HEADER_SIZE + INCOMING_MESSAGE_PAYLOAD_SIZE);
        public const int INCOMING_MESSAGE_DST_INDEX = 1;
        public const int INCOMING_MESSAGE_SRC_INDEX = 2;
        /// <summary>
        /// Incoming frames insert a status byte at index 3, which shifts the sub-command ID to
        /// index 4.
        /// </summary>
        public const int INCOMING_MESSAGE_STATUS_INDEX = 3;
        public const int INCOMING_MESSAGE_SUBCOMMAND_ID_INDEX = 4;

        /*
         * Messages for headset bootloader
         * In bootloader all messages are 64 bytes long,
         * with CommandID and Length.
         */
        // CommandID = 1-byte, Length = 1-byte. Payload - 61
        public const int BOOTLOADER_MESSAGE_HEADER_SIZE = 3;
        /// <summary>
        /// This is derived from the incoming frame size: 64 - 3 = 61 payload bytes.
        /// </summary>
        public const int BOOTLOADER_MESSAGE_PAYLOAD_SIZE = (INCOMING_MESSAGE_SIZE - BOOTLOADER_MESSAGE_HEADER_SIZE);

        /**
          * Status types sent in response messages from device.
          */
        public const int STATUS_SUCCESS = 0x02;
    }
}
