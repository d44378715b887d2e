using System;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.OTA
{
    /// <summary>
    /// A <see cref="OutgoingVELROVIOMessage" /> sub-type defining outgoing Get GRS Status Messages.
    /// </summary>
    public class GetGRSStatusOutgoingMessage : OutgoingVELROVIOMessage
    {
        /// <summary>
        /// See <seealso cref="OutgoingVELROVIOMessage.CommandID"/>.
        /// </summary>
        public override byte CommandID { get { return 0x33; } }

        /// <summary>
        /// See <seealso cref="OutgoingVELROVIOMessage.PayloadLength1"/>.
        /// </summary>
        public override byte PayloadLength1 { get { return  0x01; } }

        /// <summary>
        /// See <seealso cref="OutgoingIOMessage.ResponseMessageType"/>.
        /// </summary>
        public override Type ResponseMessageType { get { return typeof(GetGRSStatusIncomingMessage); } }
        
        
        ///<inheritdoc cref="IOMessage.Buffer(ProductEndpoint)"/>
        public override byte[] Buffer(ProductEndpoint endpoint)
        {
            // Same fixed seven-byte request layout as the other OTA get commands; only CommandID
            // 0x33 and PayloadLength1 differ.
            return new byte[] {
                0x50, // Prefix1
                0x41, // Prefix2
                0x06, // CheckSum
                0x00, // SrcID
                PayloadLength1, // PayloadLength1
                0x00, // SuccessInformation
                CommandID, // CommandID
            };
        }
    }
}
