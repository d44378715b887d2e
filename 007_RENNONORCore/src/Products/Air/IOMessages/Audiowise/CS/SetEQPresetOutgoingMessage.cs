using System;
using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS
{
    /// <summary>
    /// A <see cref="OutgoingAWCSMessage" /> sub-type defining Audiowise set EQ preset messages to the device.
    /// </summary>
    public class SetEQPresetOutgoingMessage : OutgoingAWCSMessage
    {
        /// <summary>
        /// The EQ preset audio mode.
        /// </summary>
        /// <value>The value described above.</value>
        public AUDIO_PRESET_MODE Mode { get; set; }


        /// <summary>
        /// See <seealso cref="OutgoingAWCSMessage.SetCMD_Mask"/>.
        /// </summary>
        public override byte SetCMD_Mask { get { return 0x80; } }

        /// <summary>
        /// See <seealso cref="OutgoingAWCSMessage.CommandGroup_Mask"/>.
        /// </summary>
        public override byte CommandGroup_Mask { get { return 0x01; } }

        /// <summary>
        /// See <seealso cref="OutgoingAWCSMessage.CommandID"/>.
        /// </summary>
        public override byte CommandID { get { return 0x00; } }

        /// <summary>
        /// See <seealso cref="OutgoingAWCSMessage.PayloadLength"/>.
        /// </summary>
        public override byte PayloadLength { get { return 0x01; } }

        /// <summary>
        /// See <seealso cref="OutgoingIOMessage.ResponseMessageType"/>.
        /// </summary>
        public override Type ResponseMessageType { get { return typeof(SetEQPresetIncomingMessage); } }


        /// <inheritdoc cref="IOMessage.Payload"/>
        public override byte[] Payload
        {
            get
            {
                // The array is sized from PayloadLength, 1 here, so only the mode byte is sent.
                byte[] p = new byte[PayloadLength];
                // The enum value is truncated to one byte, the same width
                // GetEQPresetIncomingMessage reads back.
                p[0] = (byte)Mode;
                return p;
            }
        }


        /// <summary>
        /// Construct with arguments.
        /// </summary>
        /// <param name="mode"> The EQ preset audio mode. </param>
        public SetEQPresetOutgoingMessage(AUDIO_PRESET_MODE mode) : base()
        {
            // Mode may be changed after construction; Payload reads it each time the buffer is
            // built.
            Mode = mode;
        }


        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>The string representation of the value of this instance.</returns>
        public override string ToString()
        {
            return $"<{GetType().Name}> Mode: {Mode}";
        }
    }
}
