using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Halo.IOMessages.DIAG
{
    /// <summary>
    /// Sets the active noise cancellation level: APP_COMMAND (0xA1), sub-command SET_ANC_LEVEL
    /// (0x81), payload[0] = the serialized level. The device acknowledges it with a plain DIAG
    /// response.
    /// </summary>
    public class SetANCLevelOutgoingMessage : OutgoingDIAGMessage
    {
        public byte SerializedLevel { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.APP_COMMAND; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.SET_ANC_LEVEL; }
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
                payload[0] = SerializedLevel;
                return payload;
            }
        }

        public SetANCLevelOutgoingMessage(byte serializedLevel)
        {
            SerializedLevel = serializedLevel;
        }
    }
}
