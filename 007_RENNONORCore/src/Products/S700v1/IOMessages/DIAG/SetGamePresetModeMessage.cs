using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.S700v1.IOMessages.DIAG
{
    /// <summary>
    /// Selects the game EQ preset: command DEFAULT (0xA1), sub-command SET_GAME_PRESET_MODE (0x0C),
    /// payload[0] = the AUDIO_PRESET_MODE byte (0 to 3). The headset acknowledges it with a plain DIAG response.
    /// </summary>
    public class SetGamePresetModeOutgoingMessage : OutgoingDIAGMessage
    {
        public AUDIO_PRESET_MODE Mode { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.DEFAULT; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.SUBCOMMAND_ID.SET_GAME_PRESET_MODE; }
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
