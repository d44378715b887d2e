using System;
using RENNONOR.Core.Products.IOMessages.DIAG;
using Constants = RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Core.Products.Halo.IOMessages.DIAGNBand
{
    /// <summary>
    /// Sets one band of the live N-band EQ of a path: APP_COMMAND (0xA1), sub-command
    /// SET_ACTIVE_NBAND_EQ_VALUE (0x72), payload [path, band (0 = 31.5 Hz to 9 = 16 kHz),
    /// serialized value (0 to 100)]. The device acknowledges it with a plain DIAG response.
    /// </summary>
    public class SetActiveNBandEQValueOutgoingMessage : OutgoingDIAGMessage
    {
        public Constants.AUDIO_PATH Path { get; set; }
        public byte Band { get; set; }
        public byte Value { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.APP_COMMAND; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.SET_ACTIVE_NBAND_EQ_VALUE; }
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
                payload[1] = Band;
                payload[2] = Value;
                return payload;
            }
        }

        public SetActiveNBandEQValueOutgoingMessage(Constants.AUDIO_PATH path, byte band, byte value)
        {
            Path = path;
            Band = band;
            Value = value;
        }
    }
}
