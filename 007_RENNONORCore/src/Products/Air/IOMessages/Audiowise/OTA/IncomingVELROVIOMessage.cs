/*
 * Decodes OTA responses whose payload starts at offset 13, with a 16-bit little-endian length at
 * offsets 8 and 9. ResponseStatus requires a 13-byte header first and a zero success byte at
 * offset 12. Only then does it check the declared length against the buffer size.
 */
using System;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.OTA
{
    /// <summary>
    /// A <see cref="IncomingIOMessage" /> sub-type defining incoming Audiowise OTA Messages.
    /// </summary>
    public class IncomingVELROVIOMessage : IncomingIOMessage
    {
        /// <inheritdoc cref="IncomingIOMessage.Payload"/>
        public override byte[] Payload
        {
            get
            {
                // Only the low byte of the length is read. That length includes three bytes before
                // offset 13 that are not copied.
                byte payloadLength = Buffer[8];
                if (payloadLength > 0)
                {
                    byte[] p = new byte[payloadLength - 3];
                    for (int index = 0; index < payloadLength - 3; index++)
                    {
                        // For example, a length of 5 copies the two bytes Buffer[13] and
                        // Buffer[14].
                        p[index] = Buffer[13 + index];
                    }
                    return p;
                }
                else
                {
                    return null;
                }
            }
        }


        ///<inheritdoc cref="IncomingIOMessage.ResponseStatus(OutgoingIOMessage, byte[], ProductEndpoint)"/>
        public override RESPONSE_MESSAGE_STATUS ResponseStatus(OutgoingIOMessage outgoingMsg, byte[] incomingBuf, ProductEndpoint endpoint)
        {
            Logger.T($"outgoingMsg: {outgoingMsg.GetType().Name}, incomingBuf: {incomingBuf}, endpoint: {endpoint}");
            if (incomingBuf.Length >= 13)
            {
                /// Successinformation
                if (incomingBuf[12] == 0)
                {
                    if (incomingBuf.Length >= 9)
                    {
                        // Little-endian: offset 8 = 0x05 and offset 9 = 0x00 give a count of 5.
                        ushort parameterCount = (ushort)(incomingBuf[9] << 8 | incomingBuf[8]);

                        // With a count of 5, the buffer needs at least 14 bytes.
                        if (incomingBuf.Length >= 9 + parameterCount)
                        {
                            return RESPONSE_MESSAGE_STATUS.VALID;
                        }
                        else
                        {
                            return RESPONSE_MESSAGE_STATUS.MALFORMED;
                        }
                    }
                    else
                    {
                        return RESPONSE_MESSAGE_STATUS.MALFORMED;
                    }
                }
                else
                {
                    // Any nonzero success byte gives BAD_STATUS before the length is checked.
                    return RESPONSE_MESSAGE_STATUS.BAD_STATUS;
                }
            }
            else
            {
                return RESPONSE_MESSAGE_STATUS.MALFORMED;
            }
        }
    }
}
