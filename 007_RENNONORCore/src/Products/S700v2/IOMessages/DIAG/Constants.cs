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
            GET_SETTINGS = 0xA1,
        }

        /// <summary>
        /// Sub-commands under the effects command (0xB8). This file names only the command bytes;
        /// the sub-commands are those the later DIAG headsets (Halo Constants,
        /// SET_EFFECTS_SUBCOMMAND_ID) keep for the same functions. The chat index takes the
        /// game/chat slot 0x0A.
        /// </summary>
        public enum SET_EFFECTS_SUBCOMMAND_ID : byte
        {
            SET_SHH_ENABLED = 0x01,
            SET_CHAT_BOOST_ENABLED = 0x02,
            SET_MIC_NOISE_GATE_ENABLED = 0x03,
            SET_MIC_MONITOR_LEVEL = 0x04,
            SET_MIC_MONITOR_ENABLED = 0x05,
            SET_TONES_LEVEL = 0x06,
            SET_VOICE_PROMPTS_LEVEL = 0x07,
            SET_SHH_LEVEL = 0x08,
            SET_CHAT_INDEX = 0x0A
        }

        /// <summary>
        /// Sub-commands under the application command (0xA1), numbered as the Halo
        /// APP_COMMAND_SUBCOMMAND_ID entries for the same functions: the settings snapshot, the
        /// remaps (payload [function, slot]) and the basic game EQ preset, whose first five values
        /// are the GAME_PRESET_MODE bytes.
        /// </summary>
        public enum APP_COMMAND_SUBCOMMAND_ID : byte
        {
            GET_SETTINGS = 0x20,
            SET_REMAPPABLE_ENCODER_FUNCTION = 0x53,
            SET_REMAPPABLE_BUTTON_FUNCTION = 0x54,
            SET_ACTIVE_GAME_PRESET_MODE = 0x78,
            STORE_GAME_CUSTOM_EQ = 0x79
        }

        /// <summary>
        /// Remap slot numbers: the S700v2's single encoder and button use slot 0. The MPP keeps
        /// one slot per transmitter mode, numbered as its TX state: PC 1 and console 2 up to
        /// firmware 1.0.6, PC 2 and console 3 from 1.0.7 on.
        /// </summary>
        public const byte REMAP_SLOT_DEFAULT = 0;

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
            CONSOLE = 2,

            // The TB app's names for the states above.
            DISCONNECT = DISCONNECTED,
            ACTIVE = CONSOLE,
            PS = CONSOLE,
            PLAYSTATION = CONSOLE
        }
    }
}
