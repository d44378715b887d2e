using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Halo.IOMessages.DIAG
{
    /// <summary>
    /// Assigns a function to the remappable button of one mapping mode: APP_COMMAND (0xA1),
    /// sub-command SET_REMAP_BUTTON_FUNCTION (0x54), payload [function, mapping mode]. The device
    /// acknowledges it with a plain DIAG response.
    /// </summary>
    public class SetRemappableButtonFunctionOutgoingMessage : OutgoingDIAGMessage
    {
        public Constants.REMAPPABLE_BUTTON_FUNCTION Function { get; set; }
        public Constants.MAPPING_MODE MappingMode { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.APP_COMMAND; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.SET_REMAP_BUTTON_FUNCTION; }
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
                payload[1] = (byte)MappingMode;
                return payload;
            }
        }

        public SetRemappableButtonFunctionOutgoingMessage(Constants.REMAPPABLE_BUTTON_FUNCTION function, Constants.MAPPING_MODE mappingMode)
        {
            Function = function;
            MappingMode = mappingMode;
        }
    }
}
