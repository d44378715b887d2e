using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Viper.IOMessages.DIAG
{
    /// <summary>
    /// Sets the stream custom EQ: SET_STREAM_CUSTOM_EQ (0xBC), sub-command STREAM (0x01; the game
    /// custom EQ shares the code with none), payload [low, mid, high, name key], each band already
    /// serialized (0 to 64).
    /// </summary>
    public class SetStreamCustomEQOutgoingMessage : OutgoingDIAGMessage
    {
        public byte Low { get; set; }
        public byte Mid { get; set; }
        public byte High { get; set; }
        public byte NameKey { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.SET_STREAM_CUSTOM_EQ; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.PRESET_PATH_SUBCOMMAND_ID.STREAM; }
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

        public SetStreamCustomEQOutgoingMessage(byte low, byte mid, byte high, byte nameKey)
        {
            Low = low;
            Mid = mid;
            High = high;
            NameKey = nameKey;
        }
    }
}
