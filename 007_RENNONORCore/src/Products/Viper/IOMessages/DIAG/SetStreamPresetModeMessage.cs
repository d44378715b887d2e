using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Viper.IOMessages.DIAG
{
    /// <summary>
    /// Selects a built-in stream preset: SET_STREAM_PRESET_MODE (0x85), sub-command STREAM (0x01),
    /// payload[0] = the AUDIO_PRESET_MODE byte. A custom EQ goes with SetStreamCustomEQ instead.
    /// </summary>
    public class SetStreamPresetModeOutgoingMessage : OutgoingDIAGMessage
    {
        public AUDIO_PRESET_MODE Mode { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.SET_STREAM_PRESET_MODE; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.PRESET_PATH_SUBCOMMAND_ID.STREAM; }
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
                payload[0] = (byte)Mode;
                return payload;
            }
        }

        public SetStreamPresetModeOutgoingMessage(AUDIO_PRESET_MODE mode)
        {
            Mode = mode;
        }
    }
}
