/*
 * Device event with ID 0xE0 reporting whether the mic boom is attached, read from the second
 * payload byte.
 */
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Atlas.IOMessages.DIAG
{
    class MicBoomAttachmentStateEventMessage : RENNONOR.Core.Products.IOMessages.DIAG.EventDIAGMessage
    {
        public bool IsAttached { 
            get {
                // A zero byte means attached; any other value means detached.
                return Payload[1] == 0;
            }
        }

        public override byte EventID
        {
            get { return 0xE0; }
        }
    }
}
