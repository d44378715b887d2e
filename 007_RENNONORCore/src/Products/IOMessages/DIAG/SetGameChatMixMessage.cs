using System;

namespace RENNONOR.Core.Products.IOMessages.DIAG
{
    /// <summary>
    /// Sets the game/chat mix: COMMAND_ID.SET_GAME_CHAT_MIX (0x98), payload[0] = the serialized
    /// mix (GameChatMixSetting.SerializedMix).
    /// </summary>
    public class SetGameChatMixOutgoingMessage : OutgoingDIAGMessage
    {
        public byte SerializedMix { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.SET_GAME_CHAT_MIX; }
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
                payload[0] = SerializedMix;
                return payload;
            }
        }

        public SetGameChatMixOutgoingMessage(byte serializedMix)
        {
            SerializedMix = serializedMix;
        }
    }
}
