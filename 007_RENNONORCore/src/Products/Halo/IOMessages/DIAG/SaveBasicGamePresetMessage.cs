using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Halo.IOMessages.DIAG
{
    /// <summary>
    /// Saves the game basic EQ preset of an audio path: APP_COMMAND (0xA1), sub-command
    /// SAVE_BASIC_EQ_PRESET (0x79), payload [path, preset]. The device acknowledges it with a plain
    /// DIAG response.
    /// </summary>
    public class SaveBasicGamePresetOutgoingMessage : OutgoingDIAGMessage
    {
        public Constants.AUDIO_PATH Path { get; set; }
        public Constants.GAME_BASIC_EQ GameBasicEQ { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.APP_COMMAND; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.SAVE_BASIC_EQ_PRESET; }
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
                payload[1] = (byte)GameBasicEQ;
                return payload;
            }
        }

        public SaveBasicGamePresetOutgoingMessage(Constants.AUDIO_PATH path, Constants.GAME_BASIC_EQ gameBasicEQ)
        {
            Path = path;
            GameBasicEQ = gameBasicEQ;
        }
    }
}
