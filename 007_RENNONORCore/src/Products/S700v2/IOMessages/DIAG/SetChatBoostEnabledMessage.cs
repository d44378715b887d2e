using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.S700v2.IOMessages.DIAG
{
    /// <summary>
    /// Turns chat boost on or off: effects command 0xB8, sub-command SET_CHAT_BOOST_ENABLED (0x02),
    /// payload[0] = 1 or 0. The headset acknowledges it with a plain DIAG response.
    /// </summary>
    public class SetChatBoostEnabledOutgoingMessage : OutgoingDIAGMessage
    {
        public bool Enabled { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.SET_CHAT_BOOST_ENABLED; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.SET_EFFECTS_SUBCOMMAND_ID.SET_CHAT_BOOST_ENABLED; }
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

        public SetChatBoostEnabledOutgoingMessage(bool enabled)
        {
            Enabled = enabled;
        }
    }
}
