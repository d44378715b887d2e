using System;
using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS
{
    /// <summary>
    /// A <see cref="OutgoingAWCSMessage" /> sub-type defining Audiowise set gaming mode messages to the device.
    /// </summary>
    public class SetGamingModeOutgoingMessage : OutgoingAWCSMessage
    {
        /// <summary>
        /// Flag indicating whether or not to enable/disable gaming mode.
        /// </summary>
        /// <value>The value described above.</value>
        public bool Enabled { get; set; }


        /// <summary>
        /// See <seealso cref="OutgoingAWCSMessage.SetCMD_Mask"/>.
        /// </summary>
        public override byte SetCMD_Mask { get { return 0x80; } }

        /// <summary>
        /// See <seealso cref="OutgoingAWCSMessage.CommandGroup_Mask"/>.
        /// </summary>
        public override byte CommandGroup_Mask { get { return 0x00; } }

        /// <summary>
        /// See <seealso cref="OutgoingAWCSMessage.CommandID"/>.
        /// </summary>
        public override byte CommandID { get { return 0x80; } }

        /// <summary>
        /// See <seealso cref="OutgoingAWCSMessage.PayloadLength"/>.
        /// </summary>
        public override byte PayloadLength { get { return 0x01; } }

        /// <summary>
        /// See <seealso cref="OutgoingIOMessage.ResponseMessageType"/>.
        /// </summary>
        public override Type ResponseMessageType { get { return typeof(SetGamingModeIncomingMessage); } }


        /// <inheritdoc cref="IOMessage.Payload"/>
        public override byte[] Payload
        {
            get
            {
                // Sized by PayloadLength, one byte.
                byte[] p = new byte[PayloadLength];
                // True is encoded as exactly 1 and false as 0, although the matching get reply
                // treats any non-zero value as enabled.
                p[0] = Enabled ? (byte)0x01 : (byte)0x00;
                return p;
            }
        }


        /// <summary>
        /// Construct with arguments.
        /// </summary>
        /// <param name="enabled"> Flag indicating whether or not to enable/disable gaming mode. </param>
        public SetGamingModeOutgoingMessage(bool enabled) : base()
        {
            // The message is sent with SetCMD_Mask 0x80 and the same CommandID 0x80 as the get
            // request; only the set flag in byte 0 tells the two apart.
            Enabled = enabled;
        }


        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>The string representation of the value of this instance.</returns>
        public override string ToString()
        {
            return $"<{GetType().Name}> Enabled: {Enabled}";
        }
    }
}
