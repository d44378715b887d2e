using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.S700v1.IOMessages.DIAG
{
    /// <summary>
    /// Turns the mic noise gate on or off: command DEFAULT (0xA1), sub-command SET_MIC_NOISE_GATE_ENABLED (0x03),
    /// payload[0] = 1 or 0. The headset acknowledges it with a plain DIAG response.
    /// </summary>
    public class SetMicNoiseGateEnabledOutgoingMessage : OutgoingDIAGMessage
    {
        public bool Enabled { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.DEFAULT; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.SUBCOMMAND_ID.SET_MIC_NOISE_GATE_ENABLED; }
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

        public SetMicNoiseGateEnabledOutgoingMessage(bool enabled)
        {
            Enabled = enabled;
        }
    }
}
