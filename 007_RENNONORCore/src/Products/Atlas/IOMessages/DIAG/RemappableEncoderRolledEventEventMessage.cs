/*
 * Device event with ID 0xE2 reporting an encoder roll and its direction.
 */
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Atlas.IOMessages.DIAG
{
    public class RemappableEncoderRolledEventEventMessage : EventDIAGMessage
    {
        public REMAPPABLE_ENCODER_ROLL_DIRECTION Direction
        {
            get
            {
                // The second payload byte is cast straight to the direction enum, so a byte with
                // no named member gives an unnamed enum value.
                return (REMAPPABLE_ENCODER_ROLL_DIRECTION) Payload[1];
            }
        }

        public override byte EventID
        {
            get { return 0xE2; }
        }
    }
}
