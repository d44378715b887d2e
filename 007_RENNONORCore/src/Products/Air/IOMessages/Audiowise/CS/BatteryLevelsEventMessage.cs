using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS
{
    /// <summary>
    /// A <see cref="EventAWCSMessage" /> sub-type defining Audiowise Battery Levels Event from the device.
    /// </summary>
    public class BatteryLevelsEventMessage : EventAWCSMessage
    {
        /// <summary>
        /// See <seealso cref="OutgoingAWCSMessage.CommandGroup_Mask"/>.
        /// </summary>
        public override int CommandGroup_Mask { get { return 0x00; }  }


        /// <summary>
        /// See <seealso cref="OutgoingAWCSMessage.CommandID"/>.
        /// </summary>
        public override byte CommandID { get { return 0x05; } }


        /// <summary>
        /// Battery left level.
        /// </summary>
        /// <value>The value described above.</value>
        public byte LeftLevel
        {
            get
            {
                // Payload is copied once so both reads come from the same snapshot; a payload
                // shorter than two bytes throws on the right level.
                byte[] p = Payload;
                // Index 0 is the left bud; index 1 is the right.
                return p[0];
            }
        }


        /// <summary>
        /// Battery right level.
        /// </summary>
        /// <value>The value described above.</value>
        public byte RightLevel
        {
            get
            {
                byte[] p = Payload;
                return p[1];
            }
        }


        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>The string representation of the value of this instance.</returns>
        public override string ToString()
        {
            return $"<{GetType().Name}> LeftLevel: {LeftLevel}, RightLevel: {RightLevel}";
        }
    }
}
