namespace RENNONOR.Core.Products.Halo.IOMessages.DIAG
{
    /// <summary>
    /// Turns SHH on or off: SET_EFFECTS (0xB8), sub-command SET_SHH_ENABLED (0x01), payload[0] = 1
    /// or 0. The generic message already sends these Halo bytes; this name is the one the Halo
    /// tasks use.
    /// </summary>
    public class SetSHHEnabledOutgoingMessage : Products.IOMessages.DIAG.SetSHHEnabledOutgoingMessage
    {
        public SetSHHEnabledOutgoingMessage(bool enabled) : base(enabled)
        {
        }
    }
}
