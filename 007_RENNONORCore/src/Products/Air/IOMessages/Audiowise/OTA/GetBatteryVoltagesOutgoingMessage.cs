using System;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.OTA
{
    /// <summary>
    /// A <see cref="OutgoingVELROVIOMessage" /> sub-type defining outgoing Get Battery Voltages Messages.
    /// </summary>
    public class GetBatteryVoltagesOutgoingMessage : OutgoingVELROVIOMessage
    {
        /// <summary>
        /// See <seealso cref="OutgoingVELROVIOMessage.CommandID"/>.
        /// </summary>
        public override byte CommandID { get { return 0x31; } }

        /// <summary>
        /// See <seealso cref="OutgoingVELROVIOMessage.PayloadLength1"/>.
        /// </summary>
        public override byte PayloadLength1 { get { return  0x01; } }

        /// <summary>
        /// See <seealso cref="OutgoingIOMessage.ResponseMessageType"/>.
        /// </summary>
        public override Type ResponseMessageType { get { return typeof(GetBatteryVoltagesIncomingMessage); } }
        
        
        ///<inheritdoc cref="IOMessage.Buffer(ProductEndpoint)"/>
        public override byte[] Buffer(ProductEndpoint endpoint)
        {
            // The header is fixed: prefix, checksum and source ID never change, and only
            // PayloadLength1 and CommandID differ between these OTA request messages.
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
