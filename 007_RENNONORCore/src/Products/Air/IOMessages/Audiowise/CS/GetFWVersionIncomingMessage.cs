using System;
using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS
{
    /// <summary>
    /// A <see cref="IncomingAWCSMessage" /> sub-type defining incoming get FW version messages.
    /// </summary>
    public class GetFWVersionIncomingMessage : IncomingAWCSMessage
    {
        /// <summary>
        /// Major number of the left bud.
        /// </summary>
        /// <value>The value described above.</value>
        public byte LeftMajorNumber { get { return Payload[0]; } }


        /// <summary>
        /// Minor number of the left bud.
        /// </summary>
        public byte LeftMinorNumber { get { return Payload[1]; } }


        /// <summary>
        /// Revision number of the left bud.
        /// </summary>
        public byte LeftRevisionNumber { get { return Payload[2]; } }


        /// <summary>
        /// Major number of the right bud.
        /// </summary>
        public byte RightMajorNumber { get { return Payload[3]; } }


        /// <summary>
        /// Minor number of the right bud.
        /// </summary>
        public byte RightMinorNumber { get { return Payload[4]; } }


        /// <summary>
        /// Revision number of the right bud.
        /// </summary>
        public byte RightRevisionNumber { get { return Payload[5]; } }


        /// <summary>
        /// The firmware version of left and right buds as a formatted string.
        /// </summary>
        /// <value>The value described above.</value>
        public string String {
            get {
                // Each property builds a fresh payload; the reply must hold six bytes, three per
                // bud, left first.
                return $"Left: {LeftMajorNumber}.{LeftMinorNumber}.{LeftRevisionNumber}, Right:" +
                    $"{RightMajorNumber}.{RightMinorNumber}.{RightRevisionNumber}";
            }
        }
    }
}
