using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Halo.IOMessages.DIAG
{
    /// <summary>
    /// Switches an audio path between basic and N-band EQ: APP_COMMAND (0xA1), sub-command
    /// SET_EQ_MODE (0x77), payload [path, mode]. The device acknowledges it with a plain DIAG
    /// response.
    /// </summary>
    public class SetEQModeOutgoingMessage : OutgoingDIAGMessage
    {
        public Constants.AUDIO_PATH Path { get; set; }
        public Constants.EQ_MODE Mode { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.APP_COMMAND; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.SET_EQ_MODE; }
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
                payload[0] = (byte)Path;
                payload[1] = (byte)Mode;
                return payload;
            }
        }

        public SetEQModeOutgoingMessage(Constants.AUDIO_PATH path, Constants.EQ_MODE mode)
        {
            Path = path;
            Mode = mode;
        }
    }
}
