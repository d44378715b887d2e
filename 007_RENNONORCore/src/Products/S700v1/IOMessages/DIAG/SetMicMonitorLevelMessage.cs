using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.S700v1.IOMessages.DIAG
{
    /// <summary>
    /// Sets the mic monitor level: command DEFAULT (0xA1), sub-command SET_MIC_MONITOR_LEVEL (0x04),
    /// payload[0] = the serialized level (0 to 10). The headset acknowledges it with a plain DIAG response.
    /// </summary>
    public class SetMicMonitorLevelOutgoingMessage : OutgoingDIAGMessage
    {
        public byte SerializedLevel { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.DEFAULT; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.SUBCOMMAND_ID.SET_MIC_MONITOR_LEVEL; }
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
