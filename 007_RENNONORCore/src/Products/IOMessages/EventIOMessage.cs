using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.IOMessages
{
    /// <summary>
    /// A message the device sends on its own. Instances are registered with an endpoint
    /// (RegisterEventMessages), which picks the one matching a received buffer
    /// (EventMessageForBuffer) and passes it on through EventMessageReceived.
    /// </summary>
    public abstract class EventIOMessage : IncomingIOMessage
    {
        /// <summary>
        /// An event arrives unrequested, so it never answers an outgoing message.
        /// </summary>
        public override RESPONSE_MESSAGE_STATUS ResponseStatus(OutgoingIOMessage outgoingMsg, byte[] incomingBuf, ProductEndpoint endpoint)
        {
            return RESPONSE_MESSAGE_STATUS.MISMATCHED;
        }
    }
}
