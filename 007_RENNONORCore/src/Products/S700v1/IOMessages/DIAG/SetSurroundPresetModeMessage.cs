using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.S700v1.IOMessages.DIAG
{
    /// <summary>
    /// Selects the surround mode of the PlayStation model: command DEFAULT (0xA1), sub-command SET_SURROUND_PRESET_MODE (0x0D),
    /// payload[0] = the SURROUND_PRESET_MODE byte. The headset acknowledges it with a plain DIAG response.
    /// </summary>
    public class SetSurroundPresetModeOutgoingMessage : OutgoingDIAGMessage
    {
        public SURROUND_PRESET_MODE Mode { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.DEFAULT; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.SUBCOMMAND_ID.SET_SURROUND_PRESET_MODE; }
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
