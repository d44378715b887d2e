using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Viper.IOMessages.DIAG
{
    /// <summary>
    /// Sets the surround mode (Viper P): SET_SURROUND_PRESET_MODE (0x88, the only command with that
    /// code, so no sub-command), payload[0] = the SURROUND_PRESET_MODE byte (GAME 0, MOVIE 1,
    /// MUSIC 2, STEREO 3).
    /// </summary>
    public class SetSurroundPresetModeOutgoingMessage : OutgoingDIAGMessage
    {
        public SURROUND_PRESET_MODE Mode { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.SET_SURROUND_PRESET_MODE; }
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

        public SetSurroundPresetModeOutgoingMessage(SURROUND_PRESET_MODE mode)
        {
            Mode = mode;
        }
    }
}
