using System;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.IOMessages.DIAG
{
    /// <summary>
    /// A DIAG response: 64 bytes [CommandID, DST, SRC, Status, SubCommandID, 59-byte payload]. It
    /// answers the sent message when it echoes its command ID, reports a good status and echoes
    /// the sub-command byte the request carried at index 3. On its own it serves as the plain
    /// acknowledgement of a set command.
    /// </summary>
    public class IncomingDIAGMessage : IncomingIOMessage
    {
        /// <summary>
        /// Bytes 5 to 63.
        /// </summary>
        public override byte[] Payload
        {
            get
            {
                byte[] payload = new byte[Constants.INCOMING_MESSAGE_PAYLOAD_SIZE];
                Array.Copy(Buffer, Constants.INCOMING_MESSAGE_HEADER_SIZE, payload, 0, Constants.INCOMING_MESSAGE_PAYLOAD_SIZE);
                return payload;
            }
        }

        public IncomingDIAGMessage()
        {
        }

        /// <summary>
        /// Whether the status byte reports success; outgoingDst is the address the request went to.
        /// </summary>
        protected virtual bool IsResponseStatusByteValue(byte incomingStatus, byte outgoingDst)
        {
            return incomingStatus == Constants.STATUS_SUCCESS;
        }

        /// <summary>
        /// A shorter buffer than the header is MALFORMED; then the command ID, the status and the
        /// sub-command are checked in that order.
        /// </summary>
        public override RESPONSE_MESSAGE_STATUS ResponseStatus(OutgoingIOMessage outgoingMsg, byte[] incomingBuf, ProductEndpoint endpoint)
        {
            if (incomingBuf.Length < Constants.INCOMING_MESSAGE_HEADER_SIZE)
            {
                Logger.E("Incoming DIAG message shorter than its header: " + Core.Utilities.Utilities.HEXString(incomingBuf));
                return RESPONSE_MESSAGE_STATUS.MALFORMED;
            }

            byte[] outgoingBuf = outgoingMsg.Buffer(endpoint);

            if (incomingBuf[Constants.MESSAGE_COMMAND_ID_INDEX] != outgoingBuf[Constants.MESSAGE_COMMAND_ID_INDEX])
            {
                return RESPONSE_MESSAGE_STATUS.MISMATCHED;
            }
            if (!IsResponseStatusByteValue(incomingBuf[Constants.INCOMING_MESSAGE_STATUS_INDEX], outgoingBuf[Constants.OUTGOING_MESSAGE_DST_INDEX]))
            {
                return RESPONSE_MESSAGE_STATUS.BAD_STATUS;
            }
            if (incomingBuf[Constants.INCOMING_MESSAGE_SUBCOMMAND_ID_INDEX] != outgoingBuf[Constants.OUTGOING_MESSAGE_SUB_COMMAND_ID_INDEX])
            {
                return RESPONSE_MESSAGE_STATUS.MISMATCHED_SUB_COMMAND;
            }
            return RESPONSE_MESSAGE_STATUS.VALID;
        }
    }
}
