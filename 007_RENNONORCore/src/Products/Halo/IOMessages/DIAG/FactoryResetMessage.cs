using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Halo.IOMessages.DIAG
{
    /// <summary>
    /// Restores the headset's factory settings: APP_COMMAND (0xA1), sub-command FACTORY_RESET
    /// (0x88), empty payload. The device acknowledges it with a plain DIAG response.
    /// </summary>
    public class FactoryResetOutgoingMessage : OutgoingDIAGMessage
    {
        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.APP_COMMAND; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.FACTORY_RESET; }
        }

        public override Type ResponseMessageType
        {
            get { return typeof(IncomingDIAGMessage); }
        }
    }
}
