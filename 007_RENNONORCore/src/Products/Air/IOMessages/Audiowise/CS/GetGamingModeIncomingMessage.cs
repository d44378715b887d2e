using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS
{
    /// <summary>
    /// A <see cref="IncomingAWCSMessage" /> sub-type defining incoming get gaming mode messages.
    /// </summary>
    public class GetGamingModeIncomingMessage : IncomingAWCSMessage
    {
        /// <summary>
        /// Flag indicating whether or not gaming mode is enabled.
        /// </summary>
        /// <value>True if gaming mode is enabled; false if not.</value>
        public bool Enabled { get { return Payload[0] > 0; } }


        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>The string representation of the value of this instance.</returns>
        public override string ToString()
        {
            // Any non-zero first byte counts as enabled, not only 1.
            return $"<{GetType().Name}> Enabled: {Enabled}";
        }
    }
}
