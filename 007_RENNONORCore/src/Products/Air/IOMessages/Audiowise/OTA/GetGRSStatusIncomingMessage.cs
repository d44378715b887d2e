using System;
using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.OTA
{
    /// <summary>
    /// A <see cref="IncomingVELROVIOMessage" /> sub-type defining incoming Get GRS Status Messages.
    /// </summary>
    public class GetGRSStatusIncomingMessage : IncomingVELROVIOMessage
    {
        /// <summary>
        /// Indication of whether this pod is left or right.
        /// </summary>
        /// <value>The <see cref="Constants.GRS_STATUS_LEFT_RIGHT"/> of this pod.</value>
        public Constants.GRS_STATUS_LEFT_RIGHT LeftRight { get { return (Constants.GRS_STATUS_LEFT_RIGHT)(byte)(Buffer[13] & 0x01); } }

        /// <summary>
        /// Indicates whether this pod is a standalone GRS.
        /// </summary>
        /// <value>The <see cref="Constants.GRS_STATUS_STANDALONE_GRS"/> of this pod.</value>
        /// <seealso cref="Constants.GRS_STATUS_STANDALONE_GRS"/>
        public Constants.GRS_STATUS_STANDALONE_GRS StandaloneGRS { get { return (Constants.GRS_STATUS_STANDALONE_GRS)(byte)(Buffer[13] & 0x02); } }

        /// <summary>
        /// Indicates whether this pod is primary or secondary.
        /// </summary>
        /// <value>The <see cref="Constants.GRS_STATUS_PRIMARY_SECONDARY"/> of this pod.</value>
        public Constants.GRS_STATUS_PRIMARY_SECONDARY PrimarySecondary { get { return (Constants.GRS_STATUS_PRIMARY_SECONDARY)(byte)(Buffer[13] & 0x04); } }

        /// <summary>
        /// Data structure indicating status of the GRS of this pod.
        /// </summary>
        /// <value>The <see cref="Constants.GRS_STATUS"/> of this pod.</value>
        public Constants.GRS_STATUS Status {  get { return (Constants.GRS_STATUS)Buffer[13]; } }


        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>The string representation of the value of this instance.</returns>
        public override string ToString()
        {
            // Only the primary/secondary bit is printed here, not the whole Status byte.
            return $"<{GetType().Name}> Status: {PrimarySecondary}";
        }
    }
}
