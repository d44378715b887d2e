using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Halo.IOMessages.DIAG
{
    /// <summary>
    /// Sets the auto shutoff time: APP_COMMAND (0xA1), sub-command SET_AUTOSHUTDOWN (0x60),
    /// payload[0] = the minutes. The device acknowledges it with a plain DIAG response.
    /// </summary>
    public class SetAutoShutoffTimeOutgoingMessage : OutgoingDIAGMessage
    {
        public byte Time { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.APP_COMMAND; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.SET_AUTOSHUTDOWN; }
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
                payload[0] = Time;
                return payload;
            }
        }

        public SetAutoShutoffTimeOutgoingMessage(byte minutes)
        {
            Time = minutes;
        }
    }
}
