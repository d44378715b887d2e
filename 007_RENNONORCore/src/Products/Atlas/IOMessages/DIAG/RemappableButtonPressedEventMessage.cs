/*
 * Device event with ID 0xE1 signalling a remappable button press; it carries nothing beyond its
 * event ID.
 */
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Atlas.IOMessages.DIAG
{
    public class RemappableButtonPressedEventMessage : EventDIAGMessage
    {
        public override byte EventID
        {
            get { return 0xE1; }
        }
    }
}
