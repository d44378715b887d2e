using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Halo.IOMessages.DIAG
{
    /// <summary>
    /// Resets the device: RESET_COMMAND (0x26), no sub-command, empty payload. The transmitter may
    /// drop the link before it acknowledges, so a missing answer is expected.
    /// </summary>
    public class ResetDeviceOutgoingMessage : OutgoingDIAGMessage
    {
        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.RESET_COMMAND; }
        }

        public override Type ResponseMessageType
        {
            get { return typeof(IncomingDIAGMessage); }
        }
    }
}
