using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Viper.IOMessages.DIAG
{
    /// <summary>
    /// Sets the mic monitor level: SET_MIC_MONITOR_LEVEL (0x98), sub-command SET_MIC_MONITOR_LEVEL (0x01),
    /// payload[0] = the serialized level (MicMonitorLevelSetting.SerializedLevel, 0 to 10).
    /// </summary>
    public class SetMicMonitorLevelOutgoingMessage : OutgoingDIAGMessage
    {
        public byte SerializedLevel { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.SET_MIC_MONITOR_LEVEL; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.SET_LEVEL_SUBCOMMAND_ID.SET_MIC_MONITOR_LEVEL; }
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

        public SetMicMonitorLevelOutgoingMessage(byte serializedLevel)
        {
            SerializedLevel = serializedLevel;
        }
    }
}
