using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.S700v2.IOMessages.DIAG
{
    /// <summary>
    /// Sets the tones level: effects command 0xB8, sub-command SET_TONES_LEVEL (0x06),
    /// payload[0] = the attenuation in dB (0 to 127). The headset acknowledges it with a plain DIAG response.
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
            get { return (byte)Constants.SET_EFFECTS_SUBCOMMAND_ID.SET_TONES_LEVEL; }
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
