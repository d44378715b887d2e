using System;
using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.OTA
{
    /// <summary>
    /// A <see cref="IncomingVELROVIOMessage" /> sub-type defining incoming Get MCU Version Messages.
    /// </summary>
    public class GetMCUVersionIncomingMessage : IncomingVELROVIOMessage
    {
        /// <summary>
        /// The MCU Version.
        /// </summary>
        /// <value>The value described above.</value>
        public Version Version
        {
            get
            {
                // The payload must hold at least four bytes; a shorter reply throws when the
                // higher indexes are read.
                byte[] mcuVersion = Payload;
                return new Version()
                {
                    MajorVersion = mcuVersion[0],
                    MinorVersion = mcuVersion[1],
                    ReleaseVersion = mcuVersion[2],
                    OptionalVersion = mcuVersion[3]
                };
            }
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>The string representation of the value of this instance.</returns>
        public override string ToString()
        {
            return $"<{GetType().Name}> Version: {Version}";
        }
    }
}
