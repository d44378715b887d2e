using System;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS
{
    /// <summary>
    /// A <see cref="OutgoingIOMessage" /> sub-type defining outgoing Audiowise CS Messages.
    /// </summary>
    public abstract class OutgoingAWCSMessage : OutgoingIOMessage
    {
        /// <summary>
        /// Set/Command mask.
        /// </summary>
        /// <value>The value described above.</value>
        public virtual byte SetCMD_Mask { get { throw new Exception("Template method. Override in subclass."); } }


        /// <summary>
        /// Command Group mask.
        /// </summary>
        /// <value>The value described above.</value>
        public virtual byte CommandGroup_Mask { get { throw new Exception("Template method. Override in subclass."); } }


        /// <summary>
        /// Command code.
        /// </summary>
        /// <value>The value described above.</value>
        public virtual byte CommandID { get { throw new Exception("Template method. Override in subclass."); } }


        /// <summary>
        /// Length of Paylog.
        /// </summary>
        /// <value>The value described above.</value>
        public virtual byte PayloadLength { get { throw new Exception("Template method. Override in subclass."); } }


        /// <inheritdoc cref="IOMessage.Payload"/>
        public override byte[] Payload { get { return new Byte[0x00];  } }


        ///<inheritdoc cref="IOMessage.Buffer(ProductEndpoint)"/>
        public override byte[] Buffer(ProductEndpoint endpoint)
        {
            byte[] packet = new byte[3];
            // Byte 0 combines the set flag and the command group with OR, so the two masks must
            // not overlap. For example 0x80 | 0x01 gives 0x81 for setting the EQ preset.
            packet[0x00] |= SetCMD_Mask;
            packet[0x00] |= CommandGroup_Mask;
            packet[0x01] = CommandID;
            packet[0x02] = PayloadLength;
            // The buffer is sized from the real payload length, but the copy loop below uses
            // PayloadLength, so the two must agree or indexing goes out of range.
            byte[] buf = new byte[3 + Payload.Length];
            buf[0x00] = packet[0x00];
            buf[0x01] = packet[0x01];
            buf[0x02] = packet[0x02];
            // Payload is a computed property, so it is read once here and reused for every byte
            // copied.
            byte[] p = Payload;
            for (int index = 0; index < PayloadLength; index++)
            {
                buf[3 + index] = p[index];
            }
            return buf;
        }
    }
}
