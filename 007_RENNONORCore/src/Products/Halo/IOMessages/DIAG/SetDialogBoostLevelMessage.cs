using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Halo.IOMessages.DIAG
{
    /// <summary>
    /// Sets the dialog (in-game audio) boost level of an audio path: APP_COMMAND (0xA1),
    /// sub-command SET_IN_GAME_AUDIO_BOOST_LEVEL (0x87), payload [path, serialized level]. The
    /// device acknowledges it with a plain DIAG response.
    /// </summary>
    public class SetDialogBoostLevelOutgoingMessage : OutgoingDIAGMessage
    {
        public Constants.AUDIO_PATH Path { get; set; }
        public byte SerializedLevel { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.APP_COMMAND; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.SET_IN_GAME_AUDIO_BOOST_LEVEL; }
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
                payload[1] = SerializedLevel;
                return payload;
            }
        }

        public SetDialogBoostLevelOutgoingMessage(Constants.AUDIO_PATH path, byte serializedLevel)
        {
            Path = path;
            SerializedLevel = serializedLevel;
        }
    }
}
