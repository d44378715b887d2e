using System;
using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS
{
    /// <summary>
    /// A <see cref="OutgoingAWCSMessage" /> sub-type defining Audiowise get FW version messages to the device.
    /// </summary>
    public class GetFWVersionOutgoingMessage : OutgoingAWCSMessage
    {
        /// <summary>
        /// See <seealso cref="OutgoingAWCSMessage.SetCMD_Mask"/>.
        /// </summary>
        public override byte SetCMD_Mask { get { return 0x00; } }

        /// <summary>
        /// See <seealso cref="OutgoingAWCSMessage.CommandGroup_Mask"/>.
        /// </summary>
        public override byte CommandGroup_Mask { get { return 0x00; } }

        /// <summary>
        /// See <seealso cref="OutgoingAWCSMessage.CommandID"/>.
        /// </summary>
        public override byte CommandID { get { return 0x01; } }

        /// <summary>
        /// See <seealso cref="OutgoingAWCSMessage.PayloadLength"/>.
        /// </summary>
        public override byte PayloadLength { get { return 0x00; } }

        /// <summary>
        /// See <seealso cref="OutgoingIOMessage.ResponseMessageType"/>.
        /// </summary>
        public override Type ResponseMessageType { get { return typeof(GetFWVersionIncomingMessage); } }
    }
}
