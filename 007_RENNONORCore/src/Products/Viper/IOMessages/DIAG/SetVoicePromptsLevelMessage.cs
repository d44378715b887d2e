using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Viper.IOMessages.DIAG
{
    /// <summary>
    /// Sets the voice prompts level: SET_VOICE_PROMPTS_LEVEL (0x98), sub-command SET_VOICE_PROMPTS_LEVEL
    /// (0x03), payload[0] = the serialized level (VoicePromptsLevelSetting.SerializedLevel, 0 to 7).
    /// </summary>
    public class SetVoicePromptsLevelOutgoingMessage : OutgoingDIAGMessage
    {
        public byte SerializedLevel { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.SET_VOICE_PROMPTS_LEVEL; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.SET_LEVEL_SUBCOMMAND_ID.SET_VOICE_PROMPTS_LEVEL; }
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

        public SetVoicePromptsLevelOutgoingMessage(byte serializedLevel)
        {
            SerializedLevel = serializedLevel;
        }
    }
}
