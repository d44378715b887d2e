using System;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.OTA
{
    /// <summary>
    /// A <see cref="OutgoingIOMessage" /> sub-type defining outgoing Audiowise OTA Messages.
    /// </summary>
    public class OutgoingVELROVIOMessage : OutgoingIOMessage
    {
        /// <summary>
        /// Command code.
        /// </summary>
        /// <value>The value described above.</value>
        public virtual byte CommandID { get { throw new Exception("Template method. Override in subclass."); } }

        /// <summary>
        /// Length of PayloadLength1 bytes.
        /// </summary>
        /// <value>The value described above.</value>
        public virtual byte PayloadLength1 { get { throw new Exception("Template method. Override in subclass."); } }


        /// <summary>
        /// Construct default.
        /// </summary>
        public OutgoingVELROVIOMessage() : base() { }
    }
}
