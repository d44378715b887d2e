using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Viper.IOMessages.DIAG
{
    /// <summary>
    /// Sets the LED mode: SET_LED_MODE (0xBB), sub-command SET_LED_MODE (0x02), payload[0] = the LED_MODE
    /// byte (NORMAL 0, STEALTH 1, AUDIO_METERING 2).
    /// </summary>
    public class SetLEDModeOutgoingMessage : OutgoingDIAGMessage
    {
        public LED_MODE Mode { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.SET_LED_MODE; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.SET_LED_SUBCOMMAND_ID.SET_LED_MODE; }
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

        public SetLEDModeOutgoingMessage(LED_MODE mode)
        {
            Mode = mode;
        }
    }
}
