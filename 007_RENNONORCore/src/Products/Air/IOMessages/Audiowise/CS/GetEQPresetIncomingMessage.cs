using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS
{
    /// <summary>
    /// A <see cref="IncomingAWCSMessage" /> sub-type defining incoming get EQ preset messages.
    /// </summary>
    public class GetEQPresetIncomingMessage : IncomingAWCSMessage
    {
        /// <summary>
        /// The EQ preset audio mode.
        /// </summary>
        /// <value>The value described above.</value>
        public AUDIO_PRESET_MODE Mode { get { return (AUDIO_PRESET_MODE)Payload[0]; } }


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
