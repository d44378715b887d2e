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
    }
}
