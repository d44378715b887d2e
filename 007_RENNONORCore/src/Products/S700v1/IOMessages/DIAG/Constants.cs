namespace RENNONOR.Core.Products.S700v1.IOMessages.DIAG
{
    public static class Constants
    {
        /// <summary>
        /// DEFAULT shares its code with GET_SETTINGS in the core DIAG constants.
        /// </summary>
        public enum COMMAND_ID : byte
        {
            DEFAULT = 0xA1
        }

        /// <summary>
        /// Every S700v1 request goes under DEFAULT; the sub-command byte names the function. This
        /// file gives no sub-command values: the shared effects keep the numbers the later DIAG
        /// headsets use for them (Halo SET_EFFECTS_SUBCOMMAND_ID), the S700v1-only ones take the
        /// next free values, and the settings snapshot keeps GET_DEVICE_SETTINGS (0x20).
        /// </summary>
        public enum SUBCOMMAND_ID : byte
        {
            SET_SHH_ENABLED = 0x01,
            SET_CHAT_BOOST_ENABLED = 0x02,
            SET_MIC_NOISE_GATE_ENABLED = 0x03,
            SET_MIC_MONITOR_LEVEL = 0x04,
            SET_TONES_LEVEL = 0x06,
            SET_VOICE_PROMPTS_LEVEL = 0x07,
            SET_ACTIVE_VOICE_CANCELLATION_ENABLED = 0x0B,
            SET_GAME_PRESET_MODE = 0x0C,
            SET_SURROUND_PRESET_MODE = 0x0D,
            GET_SETTINGS = 0x20
        }
    }
}
