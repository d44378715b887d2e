using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Halo.IOMessages.DIAG
{
    /// <summary>
    /// Turns active noise cancellation on or off: APP_COMMAND (0xA1), sub-command SET_ANC_ENABLE
    /// (0x80), payload[0] = 1 or 0. The device acknowledges it with a plain DIAG response.
    /// </summary>
    public class SetANCEnabledOutgoingMessage : OutgoingDIAGMessage
    {
        public bool Enabled { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.APP_COMMAND; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.SET_ANC_ENABLE; }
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
                payload[0] = (byte)(Enabled ? 0x01 : 0x00);
                return payload;
            }
        }

        public SetANCEnabledOutgoingMessage(bool enabled)
        {
            Enabled = enabled;
        }
    }
}
