using System;
using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS
{
    /// <summary>
    /// A <see cref="EventIOMessage" /> sub-type defining Audiowise CS Event Messages.
    /// </summary>
    public class EventAWCSMessage : EventIOMessage
    {

        /// <summary>
        /// Command Group mask.
        /// </summary>
        /// <value>The value described above.</value>
        public virtual int CommandGroup_Mask { get { throw new Exception("Template method. Override in subclass."); } }


        /// <summary>
        /// Command code.
        /// </summary>
        /// <value>The value described above.</value>
        public virtual byte CommandID { get { throw new Exception("Template method. Override in subclass."); } }


        ///<inheritdoc cref="IncomingIOMessage.Payload"/>
        public override byte[] Payload {
            get {
                // Byte 2 holds the payload length, and the data starts right after the three-byte
                // header at offset 3.
                byte payloadLength = Buffer[2];
                if (payloadLength > 0) {
                    byte[] p = new byte[payloadLength];
                    for (int index = 0; index < payloadLength; index++) {
                        p[index] = Buffer[3 + index];
                    }
                    return p;
                } else {
                    // A zero length gives null, so LeftLevel and RightLevel throw on an empty
                    // event.
                    return null;
                }
            }
        }
    }
}
