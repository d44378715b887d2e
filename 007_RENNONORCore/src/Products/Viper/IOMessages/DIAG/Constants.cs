namespace RENNONOR.Core.Products.Viper.IOMessages.DIAG
{
    /// <summary>
    /// Several commands share a byte, such as the three LED commands at 0xBB or the level commands
    /// at 0x98, so the payload decides which setting is changed.
    /// </summary>
    public static class Constants
    {
        /**
         * Outgoing Message
         *
         */
        public enum COMMAND_ID : byte
        {
            SET_CHAT_BOOST_ENABLED = 0xB8,
            SET_GAME_PRESET = 0x85,
            SET_LED_COLOR = 0xBB,
            SET_LED_BRIGHTNESS = 0xBB,
            SET_LED_MODE = 0xBB,
            SET_MCU_MODE = 0xA1,
            SET_MIC_MONITOR_LEVEL = 0x98,
            SET_SHH_ENABLED = 0xB8,
            SET_STREAM_CUSTOM_EQ = 0xBC,
            SET_STREAM_OUT_GAME_LEVEL = 0x98,
            SET_STREAM_OUT_MIC_LEVEL = 0x98,
            SET_STREAM_PRESET_MODE = 0x85,
            /// <summary>
            /// SET_SURROUND_PRESET_MODE is the only command with code 0x88.
            /// </summary>
            SET_SURROUND_PRESET_MODE = 0x88,
            SET_TONES_LEVEL = 0x98,
            SET_VOICE_PROMPTS_LEVEL = 0x98
        }

        // The sub-command byte (frame byte 3) that tells the commands sharing a COMMAND_ID apart.
        // The generic messages the Viper also takes keep theirs: SET_SHH_ENABLED and the noise gate
        // at 0xB8 carry Halo's SET_EFFECTS sub-commands (0x01, 0x03), the game/chat mix at 0x98,
        // the game custom EQ at 0xBC and GET_SETTINGS at 0xA1 carry none (0x00).

        /// <summary>
        /// 0xB8: numbered as Halo's SET_EFFECTS sub-commands.
        /// </summary>
        public enum SET_EFFECTS_SUBCOMMAND_ID : byte
        {
            SET_SHH_ENABLED = 0x01,
            SET_CHAT_BOOST_ENABLED = 0x02,
            SET_NOISE_GATE_ENABLED = 0x03
        }

        /// <summary>
        /// 0x98: which level payload[0] sets.
        /// </summary>
        public enum SET_LEVEL_SUBCOMMAND_ID : byte
        {
            SET_GAME_CHAT_MIX = 0x00,
            SET_MIC_MONITOR_LEVEL = 0x01,
            SET_TONES_LEVEL = 0x02,
            SET_VOICE_PROMPTS_LEVEL = 0x03,
            SET_STREAM_OUT_GAME_LEVEL = 0x04,
            SET_STREAM_OUT_MIC_LEVEL = 0x05
        }

        /// <summary>
        /// 0x85 (preset mode) and 0xBC (custom EQ): which audio path the preset is for.
        /// </summary>
        public enum PRESET_PATH_SUBCOMMAND_ID : byte
        {
            GAME = 0x00,
            STREAM = 0x01
        }

        /// <summary>
        /// 0xBB: which LED setting the payload carries.
        /// </summary>
        public enum SET_LED_SUBCOMMAND_ID : byte
        {
            SET_LED_COLOR = 0x00,
            SET_LED_BRIGHTNESS = 0x01,
            SET_LED_MODE = 0x02
        }

        /// <summary>
        /// 0xA1: the settings request (the generic GET_SETTINGS) or the MCU mode change.
        /// </summary>
        public enum APP_COMMAND_SUBCOMMAND_ID : byte
        {
            GET_SETTINGS = 0x00,
            SET_MCU_MODE = 0x01
        }
    }
}
