using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS
{
    /// <summary>
    /// A <see cref="IncomingAWCSMessage" /> sub-type defining incoming get battery levels messages.
    /// </summary>
    public class GetBatteryLevelsIncomingMessage : IncomingAWCSMessage
    {
        /// <summary>
        /// Battery left level.
        /// </summary>
        /// <value>The value described above.</value>
        public byte LeftLevel {get { return Payload[0]; } }


        /// <summary>
        /// Battery right level.
        /// </summary>
        /// <value>The value described above.</value>
        public byte RightLevel { get { return Payload[1]; } }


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
