using System;
using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS
{
    /// <summary>
    /// A <see cref="OutgoingAWCSMessage" /> sub-type defining Audiowise set secondary advertising enabled messages to the device.
    /// </summary>
    public class SetSecondaryAdvertisingEnabledOutgoingMessage : OutgoingAWCSMessage
    {
        /// <summary>
        /// Flag indicating whether or not to enable/disable secondary advertising.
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
        public override byte CommandID { get { return 0xC1; } }

        /// <summary>
        /// See <seealso cref="OutgoingAWCSMessage.PayloadLength"/>.
        /// </summary>
        public override byte PayloadLength { get { return 0x01; } }

        /// <summary>
        /// See <seealso cref="OutgoingIOMessage.ResponseMessageType"/>.
        /// </summary>
        public override Type ResponseMessageType { get { return typeof(SetSecondaryAdvertisingEnabledIncomingMessage); } }


        /// <inheritdoc cref="IOMessage.Payload"/>
        public override byte[] Payload
        {
            get
            {
                // One byte, as PayloadLength says.
                byte[] p = new byte[PayloadLength];
                // Encoded as 1 for enable and 0 for disable; no other value is ever sent.
                p[0] = Enabled ? (byte)0x01 : (byte)0x00;
                return p;
            }
        }


        /// <summary>
        /// Construct with arguments.
        /// </summary>
        /// <param name="enabled"> Flag indicating whether or not to enable/disable secondary advertising. </param>
        public SetSecondaryAdvertisingEnabledOutgoingMessage(bool enabled) : base()
        {
            // Enabled can be reassigned later; the payload is rebuilt from it on every read.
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
