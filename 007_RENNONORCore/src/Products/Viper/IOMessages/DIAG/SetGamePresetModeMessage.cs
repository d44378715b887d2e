using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Viper.IOMessages.DIAG
{
    /// <summary>
    /// Selects a built-in game preset: SET_GAME_PRESET (0x85), sub-command GAME (0x00), payload[0] = the
    /// AUDIO_PRESET_MODE byte (PURE, MUSIC, MOVIE, GAME). A custom EQ goes with SetGameCustomEQ
    /// instead.
    /// </summary>
    public class SetGamePresetModeOutgoingMessage : OutgoingDIAGMessage
    {
        public AUDIO_PRESET_MODE Mode { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.SET_GAME_PRESET; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.PRESET_PATH_SUBCOMMAND_ID.GAME; }
        }

        public override Type ResponseMessageType
        {
            get { return typeof(IncomingDIAGMessage); }
        }

        public override byte[] Payload
        {
            get
            {
                byte[] payload = base.Payload;
                payload[0] = (byte)Mode;
                return payload;
            }
        }

        public SetGamePresetModeOutgoingMessage(AUDIO_PRESET_MODE mode)
        {
            Mode = mode;
        }
    }
}
