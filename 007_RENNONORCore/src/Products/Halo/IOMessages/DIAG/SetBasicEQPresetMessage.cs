using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Halo.IOMessages.DIAG
{
    /// <summary>
    /// Selects the basic EQ preset of an audio path by its number in the path's *_BASIC_EQ enum:
    /// APP_COMMAND (0xA1), sub-command SET_BASIC_EQ_PRESET (0x78), payload [path, preset]. The
    /// device acknowledges it with a plain DIAG response.
    /// </summary>
    public class SetBasicEQPresetOutgoingMessage : OutgoingDIAGMessage
    {
        public Constants.AUDIO_PATH Path { get; set; }
        public byte Preset { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.APP_COMMAND; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.SET_BASIC_EQ_PRESET; }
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
                payload[0] = (byte)Path;
                payload[1] = Preset;
                return payload;
            }
        }

        public SetBasicEQPresetOutgoingMessage(Constants.AUDIO_PATH path, byte preset)
        {
            Path = path;
            Preset = preset;
        }
    }
}
