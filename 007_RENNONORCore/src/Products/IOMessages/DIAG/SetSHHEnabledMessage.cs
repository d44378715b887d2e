using System;
using HaloConstants = RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Core.Products.IOMessages.DIAG
{
    public class SetSHHEnabledIncomingMessage : IncomingDIAGMessage
    {
    }

    /// <summary>
    /// Turns SHH on or off: SET_EFFECTS (0xB8), sub-command SET_SHH_ENABLED, payload[0] = 1 or 0.
    /// </summary>
    public class SetSHHEnabledOutgoingMessage : OutgoingDIAGMessage
    {
        public bool Enabled { get; set; }

        public override byte CommandID
        {
            get { return (byte)HaloConstants.COMMAND_ID.SET_EFFECTS; }
        }

        public override byte SubCommandID
        {
            get { return (byte)HaloConstants.SET_EFFECTS_SUBCOMMAND_ID.SET_SHH_ENABLED; }
        }

        public override Type ResponseMessageType
        {
            get { return typeof(SetSHHEnabledIncomingMessage); }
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

        public SetSHHEnabledOutgoingMessage(bool enabled)
        {
            Enabled = enabled;
        }
    }
}
