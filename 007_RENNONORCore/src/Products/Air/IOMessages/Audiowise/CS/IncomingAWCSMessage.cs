/*
 * Decodes CS responses made of a three-byte header (byte 1 command ID, byte 2 payload length) and
 * the payload after it. Payload cuts the payload out of the stored buffer. ResponseStatus checks a
 * raw buffer against the request that was sent, in this order: header length, command ID match,
 * reported length fits, then the one-byte error marker.
 */
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS
{
    /// <summary>
    /// A <see cref="IncomingIOMessage" /> sub-type defining incoming Audiowise CS Messages.
    /// </summary>
    public abstract class IncomingAWCSMessage : IncomingIOMessage
    {
        /// <inheritdoc cref="IncomingIOMessage.Payload"/>
        public override byte[] Payload
        {
            get
            {
                // A zero length gives null, not an empty array, so callers must check for null
                // before indexing.
                byte payloadLength = Buffer[2];
                if (payloadLength > 0)
                {
                    byte[] p = new byte[payloadLength];
                    for (int index = 0; index < payloadLength; index++)
                    {
                        // For example, a length of 2 copies Buffer[3] and Buffer[4].
                        p[index] = Buffer[3 + index];
                    }
                    return p;
                }
                else
                {
                    return null;
                }
            }
        }


        /// <inheritdoc cref="IncomingIOMessage.ResponseStatus(OutgoingIOMessage, byte[], ProductEndpoint)"/>
        public override RESPONSE_MESSAGE_STATUS ResponseStatus(OutgoingIOMessage outgoingMsg, byte[] incomingBuf, ProductEndpoint endpoint)
        {
            Logger.T($"outgoingMsg: {outgoingMsg.GetType().Name}, incomingBuf: {incomingBuf}, endpoint: {endpoint}");
            if (incomingBuf.Length >= 3)
            {
                // The outgoing message must be an OutgoingAWCSMessage, or this cast throws.
                byte outgoingAWCSMessageCommandID = ((OutgoingAWCSMessage)outgoingMsg).CommandID;
                byte awcsMessageCommandID = incomingBuf[1];
                if (awcsMessageCommandID == outgoingAWCSMessageCommandID)
                {
                    byte payloadLength = incomingBuf[2];
                    // Trailing extra bytes are accepted. For example, a 5-byte buffer passes with
                    // a reported length of 2 (5 - 3 = 2) but is malformed with a reported length
                    // of 3.
                    if(incomingBuf.Length - 3 >= payloadLength)
                    {
                        // A buffer of exactly four bytes whose fourth byte is 0xFF is taken as the
                        // device's error reply.
                        if(incomingBuf.Length == 4 && incomingBuf[3] == 0xFF)
                        {
                            return RESPONSE_MESSAGE_STATUS.BAD_STATUS;
                        }
                        else  return RESPONSE_MESSAGE_STATUS.VALID;
                    }
                    else
                    {
                        Logger.E($"MALFORMED INCOMING MESSAGE. ACTUAL PAYLOAD SHORTER THAN REPORTED.");
                        return RESPONSE_MESSAGE_STATUS.MALFORMED;
                    }
                }
                else
                {
                    Logger.E($"MISPATCHED INCOMING MESSAGE COMMANDID. Outgoing: 0x{outgoingAWCSMessageCommandID:X2}, Incoming: 0x{awcsMessageCommandID:X2}");
                    return RESPONSE_MESSAGE_STATUS.MISMATCHED;
                }
            }
            else
            {
                Logger.E($"MALFORMED INCOMING MESSAGE. BUFFER SHORTER THAN HEADER.");
                return RESPONSE_MESSAGE_STATUS.MALFORMED;
            }
        }
    }
}
