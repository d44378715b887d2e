using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Viper.IOMessages.DIAG
{
    /// <summary>
    /// Sets the LED brightness: SET_LED_BRIGHTNESS (0xBB), sub-command SET_LED_BRIGHTNESS (0x01),
    /// payload[0] = the serialized brightness (LEDBrightnessSetting.SerializedBrightness, 0 to 15).
    /// </summary>
    public class SetLEDBrightnessOutgoingMessage : OutgoingDIAGMessage
    {
        public byte SerializedBrightness { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.SET_LED_BRIGHTNESS; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.SET_LED_SUBCOMMAND_ID.SET_LED_BRIGHTNESS; }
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
                payload[0] = SerializedBrightness;
                return payload;
            }
        }

        public SetLEDBrightnessOutgoingMessage(byte serializedBrightness)
        {
            SerializedBrightness = serializedBrightness;
        }
    }
}
