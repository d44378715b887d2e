using System;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.IOMessages
{
    /// <summary>
    /// A message sent to a product endpoint. The endpoint writes Buffer, waits for a response of
    /// ResponseMessageType (unless the message is outgoing only), and reports the outcome through
    /// OnSent, OnResponse or OnFailed, which pass it on to whoever hooked the actions below (an
    /// IOMessageTask).
    /// </summary>
    public abstract class OutgoingIOMessage : IOMessage
    {
        /// <summary>
        /// Invoked once the endpoint has written the buffer.
        /// </summary>
        public Action<ProductEndpoint, OutgoingIOMessage> Sent { get; set; }
        /// <summary>
        /// Invoked with the valid response to this message.
        /// </summary>
        public Action<ProductEndpoint, OutgoingIOMessage, IncomingIOMessage> ResponseReceived { get; set; }
        /// <summary>
        /// Invoked when the message could not be sent, timed out or was answered with an error.
        /// </summary>
        public Action<ProductEndpoint, OutgoingIOMessage, Error> Failed { get; set; }

        /// <summary>
        /// A message with no data of its own has an empty payload.
        /// </summary>
        public override byte[] Payload
        {
            get { return new byte[0]; }
        }

        /// <summary>
        /// The type the endpoint instantiates (through its parameterless constructor) to check and
        /// read the response. Null means no response is expected.
        /// </summary>
        public virtual Type ResponseMessageType
        {
            get { return null; }
        }

        public virtual bool IsOutgoingOnly
        {
            get { return ResponseMessageType == null; }
        }

        /// <summary>
        /// Milliseconds to wait for the response; 0 uses the endpoint's
        /// IOMessageDefaultResponseTimeout.
        /// </summary>
        public virtual int ResponseTimeout
        {
            get { return 0; }
        }

        protected OutgoingIOMessage()
        {
        }

        /// <summary>
        /// The bytes written to the endpoint. Without framing of its own, a message sends its
        /// payload as it is.
        /// </summary>
        public virtual byte[] Buffer(ProductEndpoint endpoint)
        {
            return Payload;
        }

        public virtual void OnSent(ProductEndpoint endpoint)
        {
            Sent?.Invoke(endpoint, this);
        }

        public virtual void OnResponse(ProductEndpoint endpoint, IncomingIOMessage response)
        {
            ResponseReceived?.Invoke(endpoint, this, response);
        }

        public virtual void OnFailed(ProductEndpoint endpoint, Error error)
        {
            Failed?.Invoke(endpoint, this, error);
        }
    }
}
