using System;

namespace RENNONOR.Core.Products.IOMessages.DIAG
{
    /// <summary>
    /// A DIAG event: 64 bytes [EventID, DST, SRC, 61-byte payload]. Status and sub-command bytes
    /// belong to responses only, so the payload follows the addresses. DIAGEndpoint matches a
    /// buffer to the registered event whose EventID equals byte 0.
    /// </summary>
    public abstract class EventDIAGMessage : EventIOMessage
    {
        public abstract byte EventID { get; }

        /// <summary>
        /// Bytes 3 to 63.
        /// </summary>
        public override byte[] Payload
        {
            get
            {
                int payloadSize = Constants.INCOMING_MESSAGE_SIZE - Constants.OUTGOING_MESSAGE_HEADER_SIZE_WITHOUT_SUBCOMMAND_ID;
                byte[] payload = new byte[payloadSize];
                Array.Copy(Buffer, Constants.OUTGOING_MESSAGE_HEADER_SIZE_WITHOUT_SUBCOMMAND_ID, payload, 0, payloadSize);
                return payload;
            }
        }
    }
}
