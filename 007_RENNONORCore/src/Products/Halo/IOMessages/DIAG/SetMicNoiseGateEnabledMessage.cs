namespace RENNONOR.Core.Products.Halo.IOMessages.DIAG
{
    /// <summary>
    /// Turns the mic noise gate on or off: SET_EFFECTS (0xB8), sub-command SET_NOISE_GATE_ENABLED
    /// (0x03), payload[0] = 1 or 0. The generic message already sends these Halo bytes; this name
    /// is the one the Halo tasks use.
    /// </summary>
    public class SetMicNoiseGateEnabledOutgoingMessage : Products.IOMessages.DIAG.SetMicNoiseGateEnabledOutgoingMessage
    {
        public SetMicNoiseGateEnabledOutgoingMessage(bool enabled) : base(enabled)
        {
        }
    }
}
