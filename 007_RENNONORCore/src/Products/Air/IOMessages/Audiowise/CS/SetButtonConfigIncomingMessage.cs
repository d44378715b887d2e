using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS
{
    /// <summary>
    /// A <see cref="IncomingIOMessage" /> sub-type defining incoming set button config messages.
    /// </summary>
    public class SetButtonConfigIncomingMessage : IncomingAWCSMessage { }
}
