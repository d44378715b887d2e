using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.S700v2.IOMessages.DIAG
{
    /// <summary>
    /// Sets the chat index of the Xbox model: effects command 0xB8, sub-command SET_CHAT_INDEX (0x0A),
    /// payload[0] = the serialized index (0 to 31). The headset acknowledges it with a plain DIAG response.
    /// </summary>
    public class SetChatIndexOutgoingMessage : OutgoingDIAGMessage
    {
        public byte SerializedIndex { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.SET_CHAT_INDEX; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.SET_EFFECTS_SUBCOMMAND_ID.SET_CHAT_INDEX; }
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
                payload[0] = SerializedIndex;
                return payload;
            }
        }

        public SetChatIndexOutgoingMessage(byte serializedIndex)
        {
            SerializedIndex = serializedIndex;
        }
    }
}
