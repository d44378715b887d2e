using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS
{
    /// <summary>
    /// A <see cref="IncomingAWCSMessage" /> sub-type defining incoming set secondary advertising enabled messages.
    /// </summary>
    public class SetSecondaryAdvertisingEnabledIncomingMessage : IncomingAWCSMessage {
    }
}
