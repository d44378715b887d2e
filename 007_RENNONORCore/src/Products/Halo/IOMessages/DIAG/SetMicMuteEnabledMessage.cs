using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Halo.IOMessages.DIAG
{
    /// <summary>
    /// Mutes or unmutes the mic: APP_COMMAND (0xA1), sub-command SET_MIC_MUTE_ENABLED (0x44),
    /// payload[0] = 1 or 0. The device acknowledges it with a plain DIAG response.
    /// </summary>
    public class SetMicMuteEnabledOutgoingMessage : OutgoingDIAGMessage
    {
        public bool Enabled { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.APP_COMMAND; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.SET_MIC_MUTE_ENABLED; }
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

        public SetMicMuteEnabledOutgoingMessage(bool enabled)
        {
            Enabled = enabled;
        }
    }
}
