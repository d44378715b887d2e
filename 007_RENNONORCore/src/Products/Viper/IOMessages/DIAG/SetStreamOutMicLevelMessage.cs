using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Viper.IOMessages.DIAG
{
    /// <summary>
    /// Sets how loud the mic is in the stream output: SET_STREAM_OUT_MIC_LEVEL (0x98), sub-command
    /// SET_STREAM_OUT_MIC_LEVEL (0x05), payload[0] = the serialized level (0 to 16).
    /// </summary>
    public class SetStreamOutMicLevelOutgoingMessage : OutgoingDIAGMessage
    {
        public byte SerializedLevel { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.SET_STREAM_OUT_MIC_LEVEL; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.SET_LEVEL_SUBCOMMAND_ID.SET_STREAM_OUT_MIC_LEVEL; }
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

        public SetStreamOutMicLevelOutgoingMessage(byte serializedLevel)
        {
            SerializedLevel = serializedLevel;
        }
    }
}
