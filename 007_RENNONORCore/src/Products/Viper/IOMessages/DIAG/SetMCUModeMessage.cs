using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Viper.IOMessages.DIAG
{
    /// <summary>
    /// Switches the amp to another console/PC mode: SET_MCU_MODE (0xA1), sub-command SET_MCU_MODE (0x01),
    /// payload[0] = the MCU_MODE byte. The device acknowledges, then does not answer for a while as it
    /// changes mode (ApplyMCUModeWorkflow waits for its heartbeat).
    /// </summary>
    public class SetMCUModeOutgoingMessage : OutgoingDIAGMessage
    {
        public MCU_MODE Mode { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.SET_MCU_MODE; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.SET_MCU_MODE; }
        }

        public override Type ResponseMessageType
        {
            get { return typeof(IncomingDIAGMessage); }
        }

        public override byte[] Payload
        {
            get
            {
                byte[] payload = base.Payload;
                payload[0] = (byte)Mode;
                return payload;
            }
        }

        public SetMCUModeOutgoingMessage(MCU_MODE mode)
        {
            Mode = mode;
        }
    }
}
