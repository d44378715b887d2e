using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.S700v2.Quick7MPP
{
    /// <summary>
    /// Assigns the function of the MPP's remappable (mode) button in one transmitter mode: application command
    /// 0xA1, sub-command SET_REMAPPABLE_BUTTON_FUNCTION (0x54), payload [function, slot]. The slot is the mode's
    /// TX state number: PC 1 and console 2 up to firmware 1.0.6, PC 2 and console 3 from 1.0.7
    /// on (the caller picks it). The headset acknowledges it with a plain DIAG response.
    /// </summary>
    public class SetMPPRemappableButtonFunctionOutgoingMessage : OutgoingDIAGMessage
    {
        public MPP_REMAPPABLE_BUTTON_FUNCTION Function { get; set; }

        public int Slot { get; set; }

        public override byte CommandID
        {
            get { return (byte)IOMessages.DIAG.Constants.COMMAND_ID.SET_REMAPPABLE_BUTTON_FUNCTION; }
        }

        public override byte SubCommandID
        {
            get { return (byte)IOMessages.DIAG.Constants.APP_COMMAND_SUBCOMMAND_ID.SET_REMAPPABLE_BUTTON_FUNCTION; }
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
                payload[0] = (byte)Function;
                payload[1] = (byte)Slot;
                return payload;
            }
        }

        public SetMPPRemappableButtonFunctionOutgoingMessage(MPP_REMAPPABLE_BUTTON_FUNCTION function, int slot)
        {
            Function = function;
            Slot = slot;
        }
    }
}
