using System;

namespace RENNONOR.Core.Products.IOMessages.DIAG
{
    /// <summary>
    /// Sets the game custom EQ: COMMAND_ID.SET_GAME_CUSTOM_EQ (0xBC), payload [low, mid, high,
    /// name key], each band already serialized.
    /// </summary>
    public class SetGameCustomEQOutgoingMessage : OutgoingDIAGMessage
    {
        public byte Low { get; set; }
        public byte Mid { get; set; }
        public byte High { get; set; }
        public byte NameKey { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.SET_GAME_CUSTOM_EQ; }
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
                payload[0] = Low;
                payload[1] = Mid;
                payload[2] = High;
                payload[3] = NameKey;
                return payload;
            }
        }

        public SetGameCustomEQOutgoingMessage(byte low, byte mid, byte high, byte nameKey)
        {
            Low = low;
            Mid = mid;
            High = high;
            NameKey = nameKey;
        }
    }
}
