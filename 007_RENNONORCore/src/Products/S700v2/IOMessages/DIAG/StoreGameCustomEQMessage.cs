using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.S700v2.IOMessages.DIAG
{
    /// <summary>
    /// Stores or previews a game custom EQ: application command 0xA1, sub-command
    /// STORE_GAME_CUSTOM_EQ (0x79), payload [slot, low, mid, high, number of EQs available]. The
    /// bands are serialized GamePresetSetting bands (0 to 6 boost, 255 down to 250 cut). Slot 1
    /// stores the custom EQ (sent with 0xFF EQs available); slot 0 only previews it, the headset
    /// plays it without keeping it (sent with 0). The headset acknowledges it with a plain DIAG
    /// response.
    /// </summary>
    public class StoreGameCustomEQOutgoingMessage : OutgoingDIAGMessage
    {
        public const byte PREVIEW_SLOT = 0;

        public byte Slot { get; set; }
        public byte Low { get; set; }
        public byte Mid { get; set; }
        public byte High { get; set; }
        public byte NumEQsAvailable { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.STORE_GAME_CUSTOM_EQ; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.STORE_GAME_CUSTOM_EQ; }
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
                payload[0] = Slot;
                payload[1] = Low;
                payload[2] = Mid;
                payload[3] = High;
                payload[4] = NumEQsAvailable;
                return payload;
            }
        }

        public StoreGameCustomEQOutgoingMessage(byte slot, byte low, byte mid, byte high, byte numEQsAvailable)
        {
            Slot = slot;
            Low = low;
            Mid = mid;
            High = high;
            NumEQsAvailable = numEQsAvailable;
        }
    }
}
