/*
 * Judges a device reply by its second byte and exposes a payload cut from the received buffer
 * starting at offset 3.
 */
using Autofac;
using System;
using RENNONOR.Products.Endpoints;
using RENNONOR.Utilities;

namespace RENNONOR.Products.DIAGMessages
{
    public class BootloaderIncomingMessage : IncomingDIAGMessage
    {
        #region Life cycle

        public BootloaderIncomingMessage()
        { }

        #endregion

        #region IncomingDIAGMessage interface

        public override byte[] Payload
        {
            get
            {
                // Copies Buffer[3] through Buffer[60] into payload[0] through payload[57], so the
                // last three of the 61 bytes stay zero; Buffer must hold at least 61 bytes.
                int payloadLen = 61;
                byte[] payload = new byte[payloadLen];

                for (int i = 3; i < payloadLen; i++)
                {
                    payload[i - 3] = this.Buffer[i];
                }
                return payload;
            }
        }

        /// <summary>
        /// Decides validity from the incoming buffer.
        /// </summary>
        public override RESPONSE_MESSAGE_STATUS ResponseStatus(OutgoingDIAGMessage outgoingMsg, byte[] incomingBuf, ProductEndpoint endpoint)
        {
            if(incomingBuf.Length > 1)
            {
                // Setting the top bit before the comparison accepts byte 1 as either 0x03 or 0x83.
                // A buffer shorter than two bytes counts as MALFORMED.
                if (((incomingBuf[1] | 0x80) == 0x83))
                    return RESPONSE_MESSAGE_STATUS.VALID;
                else
                    return RESPONSE_MESSAGE_STATUS.BAD_STATUS;
            }
            return RESPONSE_MESSAGE_STATUS.MALFORMED;
        }

        #endregion

    }
}
