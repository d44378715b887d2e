using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Viper.IOMessages.DIAG
{
    /// <summary>
    /// Sets the tones level: SET_TONES_LEVEL (0x98), sub-command SET_TONES_LEVEL (0x02), payload[0] = the
    /// serialized level (TonesLevelSetting.SerializedLevel, 0 to 10).
    /// </summary>
    public class SetTonesLevelOutgoingMessage : OutgoingDIAGMessage
    {
        public byte SerializedLevel { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.SET_TONES_LEVEL; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.SET_LEVEL_SUBCOMMAND_ID.SET_TONES_LEVEL; }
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

        public SetTonesLevelOutgoingMessage(byte serializedLevel)
        {
            SerializedLevel = serializedLevel;
        }
    }
}
