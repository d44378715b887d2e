/*
 * Atlas variants of the shared SHH enable messages. The outgoing message sends command 0xDD with
 * its own payload and names the Atlas incoming type as its reply. That incoming type adds nothing
 * to its base.
 */
using System;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.Atlas.IOMessages.DIAG
{
    public class SetSHHEnabledIncomingMessage : RENNONOR.Core.Products.IOMessages.DIAG.SetSHHEnabledIncomingMessage
    {
    }

    public class SetSHHEnabledOutgoingMessage : RENNONOR.Core.Products.IOMessages.DIAG.SetSHHEnabledOutgoingMessage
    {
        public override byte CommandID
        {
            get { return 0xdd; }
        }

        public override Type ResponseMessageType
        {
            get
            {
                return typeof(SetSHHEnabledIncomingMessage);
            }
        }

        public override byte[] Payload
        {
            get
            {
                // Only the first two of 61 bytes are set: the selector 0x0e and the state; Enabled
                // comes from the base class through the base constructor.
                byte[] payload = new byte[61];
                payload[0] = 0x0e;//SSH State
                payload[1] = (byte) (Enabled ? 0x01 : 0x00);//SSH State
                return payload;
            }
        }

        public SetSHHEnabledOutgoingMessage(bool enabled) : base(enabled)
        {
        }
    }
}
