using System;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.OTA
{
    /// <summary>
    /// A <see cref="OutgoingVELROVIOMessage" /> sub-type defining outgoing Get MCU Version Messages.
    /// </summary>
    public class GetMCUVersionOutgoingMessage : OutgoingVELROVIOMessage
    {
        /// <summary>
        /// See <seealso cref="OutgoingVELROVIOMessage.CommandID"/>.
        /// </summary>
        public override byte CommandID { get { return 0x34; } }

        /// <summary>
        /// See <seealso cref="OutgoingVELROVIOMessage.PayloadLength1"/>.
        /// </summary>
        public override byte PayloadLength1 { get { return  0x04; } }

        /// <summary>
        /// See <seealso cref="OutgoingIOMessage.ResponseMessageType"/>.
        /// </summary>
        public override Type ResponseMessageType { get { return typeof(GetMCUVersionIncomingMessage); } }
        
        
        ///<inheritdoc cref="IOMessage.Buffer(ProductEndpoint)"/>
        public override byte[] Buffer(ProductEndpoint endpoint)
        {
            // This request carries three more payload bytes after CommandID (a command group and
            // two ASCII letters), so it is ten bytes long, not seven.
            return new byte[] {
                0x50, // Prefix1
                0x41, // Prefix2
                0x06, // CheckSum
                0x00, // SrcID
                PayloadLength1, // PayloadLength1

                // Payload
                0x00, // SuccessInformation
                CommandID, // CommandID
                0x01, // CommandGroup
                0x4D, // M
                0x43, // C
            };
        }
    }
}
