using System;
using HaloConstants = RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Core.Products.IOMessages.DIAG
{
    /// <summary>
    /// Turns the mic noise gate on or off: COMMAND_ID.SET_MIC_NOISE_GATE_ENABLED (0xB8, the effects
    /// command), sub-command SET_NOISE_GATE_ENABLED, payload[0] = 1 or 0.
    /// </summary>
    public class SetMicNoiseGateEnabledOutgoingMessage : OutgoingDIAGMessage
    {
        public bool Enabled { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.SET_MIC_NOISE_GATE_ENABLED; }
        }

        public override byte SubCommandID
        {
            get { return (byte)HaloConstants.SET_EFFECTS_SUBCOMMAND_ID.SET_NOISE_GATE_ENABLED; }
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
