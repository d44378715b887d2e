using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.S700v2.IOMessages.DIAG
{
    /// <summary>
    /// Sets the mic monitor level: effects command 0xB8, sub-command SET_MIC_MONITOR_LEVEL (0x04),
    /// payload[0] = the serialized level (0 to 16). The headset acknowledges it with a plain DIAG response.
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
            get { return (byte)Constants.SET_EFFECTS_SUBCOMMAND_ID.SET_MIC_MONITOR_LEVEL; }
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
