using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.OTA
{
    /// <summary>
    /// A <see cref="IncomingVELROVIOMessage" /> sub-type defining incoming Get Battery Voltages Messages.
    /// </summary>
    public class GetBatteryVoltagesIncomingMessage : IncomingVELROVIOMessage
    {
        /// <summary>
        /// The voltage of the primary bud in millivolts.
        /// </summary>
        /// <value>The value described above.</value>
        public ushort Millivolts
        {
            get
            {
                // Payload builds a new array on each read, so it is read once here and both bytes
                // are taken from that copy.
                byte[] payload = Payload;
                ushort high = payload[1];
                ushort low = payload[0];
                // The two bytes are little-endian: low byte first. For example payload 0x10, 0x0E
                // gives 0x0E10, which is 3600 millivolts.
                ushort masked = (ushort)(high << 8 | low);
                return masked;
            }
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>The string representation of the value of this instance.</returns>
        public override string ToString()
        {
            return $"<{GetType().Name}> Millivolts: {Millivolts}";
        }
    }
}
