using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.S700v2.IOMessages.DIAG
{
    /// <summary>
    /// Assigns the function of the S700v2's remappable encoder (wheel): application command 0xA1, sub-command
    /// SET_REMAPPABLE_ENCODER_FUNCTION (0x53), payload [function, slot REMAP_SLOT_DEFAULT]. The headset
    /// acknowledges it with a plain DIAG response.
    /// </summary>
    public class SetS700v2RemappableEncoderFunctionOutgoingMessage : OutgoingDIAGMessage
    {
        public S700V2_REMAPPABLE_ENCODER_FUNCTION Function { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.SET_REMAPPABLE_ENCODER_FUNCTION; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.SET_REMAPPABLE_ENCODER_FUNCTION; }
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
                payload[1] = Constants.REMAP_SLOT_DEFAULT;
                return payload;
            }
        }

        public SetS700v2RemappableEncoderFunctionOutgoingMessage(S700V2_REMAPPABLE_ENCODER_FUNCTION function)
        {
            Function = function;
        }
    }
}
