using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.IOMessages
{
    /// <summary>
    /// A message received from a product endpoint. The endpoint creates it through the
    /// parameterless constructor of a concrete subclass, asks ResponseStatus whether the received
    /// bytes answer the pending outgoing message, and only then hands it the bytes through
    /// SetBuffer.
    /// </summary>
    public abstract class IncomingIOMessage : IOMessage
    {
        /// <summary>
        /// The bytes received, as set by SetBuffer; null before that.
        /// </summary>
        public byte[] Buffer { get; protected set; }

        /// <summary>
        /// Without framing of its own, the whole buffer is the payload.
        /// </summary>
        public override byte[] Payload
        {
            get { return Buffer; }
        }

        protected IncomingIOMessage()
        {
        }

        public virtual void SetBuffer(byte[] buffer, ProductEndpoint endpoint)
        {
            Buffer = buffer;
        }

        /// <summary>
        /// Tells whether incomingBuf is a valid response to outgoingMsg as sent on endpoint.
        /// </summary>
        public abstract RESPONSE_MESSAGE_STATUS ResponseStatus(OutgoingIOMessage outgoingMsg, byte[] incomingBuf, ProductEndpoint endpoint);
    }
}
