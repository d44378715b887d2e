using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.OTA
{
    /// <summary>
    /// A <see cref="IncomingVELROVIOMessage" /> sub-type defining incoming Reboot Messages.
    /// </summary>
    public class RebootIncomingMessage : IncomingVELROVIOMessage {}
}
