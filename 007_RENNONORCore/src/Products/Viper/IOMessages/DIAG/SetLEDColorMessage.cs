using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Viper.IOMessages.DIAG
{
    /// <summary>
    /// Sets the LED colour: SET_LED_COLOR (0xBB), sub-command SET_LED_COLOR (0x00), payload [red,
    /// green, blue, name key], each channel 0 to 255 (LEDColorSetting.SerializedR/G/B). The name key
    /// is what the settings reply gives back (0 for an unsaved preview colour).
    /// </summary>
    public class SetLEDColorOutgoingMessage : OutgoingDIAGMessage
    {
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public byte NameKey { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.SET_LED_COLOR; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.SET_LED_SUBCOMMAND_ID.SET_LED_COLOR; }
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
                payload[0] = R;
                payload[1] = G;
                payload[2] = B;
                payload[3] = NameKey;
                return payload;
            }
        }

        public SetLEDColorOutgoingMessage(byte r, byte g, byte b, byte nameKey)
        {
            R = r;
            G = g;
            B = b;
            NameKey = nameKey;
        }
    }
}
