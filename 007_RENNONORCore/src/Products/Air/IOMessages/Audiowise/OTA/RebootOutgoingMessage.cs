using System;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.OTA
{
    /// <summary>
    /// A <see cref="OutgoingVELROVIOMessage" /> sub-type defining outgoing reboot messages.
    /// </summary>
    public class RebootOutgoingMessage : OutgoingVELROVIOMessage
    {
        /// <summary>
        /// When set, reboot must be carried out synchronously on both earbuds
        /// </summary>
        /// <value><True to synchronously reboot both earbuds; false if a single earbud.</value>
        public bool Synchronously { get; set; }

        /// <summary>
        /// See <seealso cref="OutgoingVELROVIOMessage.CommandID"/>.
        /// </summary>
        public override byte CommandID { get { return 0x3C; } }

        /// <summary>
        /// See <seealso cref="OutgoingVELROVIOMessage.PayloadLength1"/>.
        /// </summary>
        public override byte PayloadLength1 { get { return 0x02; } }

        /// <summary>
        /// See <seealso cref="OutgoingIOMessage.ResponseMessageType"/>.
        /// </summary>
        public override Type ResponseMessageType { get { return typeof(RebootIncomingMessage); } }
        
        
        /// <summary>
        /// Construct with arguments.
        /// </summary>
        /// <param name="synchronously"> When true, reboot both earbuds synchronously; when false, single earbud. </param>
        public RebootOutgoingMessage(bool synchronously) : base()
        {
            // This flag becomes the single byte after CommandID in Buffer: 1 to reboot both
            // earbuds together, 0 to reboot one.
            Synchronously = synchronously;
        }


        ///<inheritdoc cref="IOMessage.Buffer(ProductEndpoint)"/>
        public override byte[] Buffer(ProductEndpoint endpoint)
        {
            // Eight bytes in all: the shared seven-byte OTA header followed by one byte for the
            // sync flag, which PayloadLength1 of 2 accounts for.
            byte[] buf = {
                0x50, // Prefix1
                0x41, // Prefix2
                0x06, // CheckSum
                0x00, // SrcID
                PayloadLength1, // PayloadLength1
                0x00, // SuccessInformation
                CommandID, // CommandID
                (byte)(Synchronously ? 0x01 : 0x00)
            };
            // A new array is built on every call, so changing Synchronously after construction
            // alters the next buffer built.
            return buf;
        }
    }
}
