namespace RENNONOR.Core.Products.S700v2.IOMessages.DIAG
{
    /// <summary>
    /// Many commands below share one byte value. C# permits this, so the enum cannot be used to map
    /// a code back to a single name.
    /// </summary>
    public static class Constants
    {

        /*
         * Outgoing Message
         * 
         **/
        public enum COMMAND_ID : byte
        {
            /// <summary>
            /// These commands all use the same command ID, so a sub-command must tell them apart.
            /// </summary>
            SET_CHAT_BOOST_ENABLED = 0xB8,
            SET_CHAT_INDEX = 0xB8,
            SET_MIC_MONITOR_ENABLED = 0xB8,
            SET_MIC_MONITOR_LEVEL = 0xB8,
            SET_REMAPPABLE_BUTTON_FUNCTION = 0xA1,
            SET_REMAPPABLE_ENCODER_FUNCTION = 0xA1,
            SET_SHH_ENABLED = 0xB8,
            SET_SHH_LEVEL = 0xB8,
            SET_TONES_LEVEL = 0xB8,
            SET_VOICE_PROMPTS_LEVEL = 0xB8,
            SET_ACTIVE_GAME_PRESET_MODE = 0xA1,
            STORE_GAME_CUSTOM_EQ = 0xA1,
        }

        // Below definition is used for S700v2 and MPP 1.0.5, 1.0.6
        public enum IO_TX_STATE_COMMON : byte
        {
            /// <summary>
            /// Used for S700v2 and for MPP 1.0.5 and 1.0.6.
            /// </summary>
            DISCONNECTED = 0,
            PC = 1,
            CONSOLE = 2
        }

        // Below definition is used for MPP 1.0.7 Onwards
        public enum IO_TX_STATE_MPP_107 : byte
        {
            /// <summary>
            /// From MPP 1.0.7 on, two values mean disconnected, which shifts PC to 2 and CONSOLE to
            /// 3.
            /// </summary>
            DISCONNECTED_1 = 0,
            DISCONNECTED_2 = 1,
            PC = 2,
            CONSOLE = 3
        }

        /// <summary>
        /// The state reported to listeners. Both raw layouts above map into these values.
        /// </summary>
        public enum TX_STATE : byte
        {
            DISCONNECTED = 0,
            PC = 1,
            CONSOLE = 2
        }
    }
}
