using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS
{
    /// <summary>
    /// A <see cref="IncomingIOMessage" /> sub-type defining incoming set gaming mode messages.
    /// </summary>
    public class SetGamingModeIncomingMessage : IncomingAWCSMessage { }
}
