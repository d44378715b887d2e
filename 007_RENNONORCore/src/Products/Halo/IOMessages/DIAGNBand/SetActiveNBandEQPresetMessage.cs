using System;
using RENNONOR.Core.Products.IOMessages.DIAG;
using Constants = RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Core.Products.Halo.IOMessages.DIAGNBand
{
    /// <summary>
    /// Makes a saved N-band preset the live EQ of a path: APP_COMMAND (0xA1), sub-command
    /// SET_ACTIVE_NBAND_EQ_PRESET (0x74), payload [path, index]. The device acknowledges it with a
    /// plain DIAG response.
    /// </summary>
    public class SetActiveNBandEQPresetOutgoingMessage : OutgoingDIAGMessage
    {
        public Constants.AUDIO_PATH Path { get; set; }
        public byte Index { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.APP_COMMAND; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.SET_ACTIVE_NBAND_EQ_PRESET; }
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
                payload[1] = Index;
                return payload;
            }
        }

        public SetActiveNBandEQPresetOutgoingMessage(Constants.AUDIO_PATH path, byte index)
        {
            Path = path;
            Index = index;
        }
    }
}
