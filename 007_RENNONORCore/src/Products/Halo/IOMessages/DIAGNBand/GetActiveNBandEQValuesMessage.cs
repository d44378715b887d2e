using System;
using RENNONOR.Core.Products.IOMessages.DIAG;
using Constants = RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Core.Products.Halo.IOMessages.DIAGNBand
{
    /// <summary>
    /// The live N-band EQ of a path: payload [path, index of the active preset, ten band values
    /// (31.5 Hz first, 0 to 100)].
    /// </summary>
    public class GetActiveNBandEQValuesIncomingMessage : IncomingDIAGMessage
    {
        public const int PATH_INDEX = 0;
        public const int INDEX_INDEX = 1;
        public const int VALUES_INDEX = 2;
        public const int VALUES_COUNT = 10;

        public Constants.AUDIO_PATH Path => (Constants.AUDIO_PATH)Payload[PATH_INDEX];

        public byte Index => Payload[INDEX_INDEX];

        public byte[] Values
        {
            get
            {
                byte[] values = new byte[VALUES_COUNT];
                Array.Copy(Payload, VALUES_INDEX, values, 0, VALUES_COUNT);
                return values;
            }
        }

        public override string ToString()
        {
            return string.Format("<{0}> Path: {1}, Index: {2}, Values: {3}", GetType().Name, Path, Index, string.Join(",", Values));
        }
    }

    /// <summary>
    /// Asks for the live N-band EQ of a path: APP_COMMAND (0xA1), sub-command
    /// GET_ACTIVE_NBAND_EQ_VALUES (0x71), payload[0] = path.
    /// </summary>
    public class GetActiveNBandEQValuesOutgoingMessage : OutgoingDIAGMessage
    {
        public Constants.AUDIO_PATH Path { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.APP_COMMAND; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.GET_ACTIVE_NBAND_EQ_VALUES; }
        }

        public override Type ResponseMessageType
        {
            get { return typeof(GetActiveNBandEQValuesIncomingMessage); }
        }

        public override byte[] Payload
        {
            get
            {
                byte[] payload = base.Payload;
                payload[0] = (byte)Path;
                return payload;
            }
        }

        public GetActiveNBandEQValuesOutgoingMessage(Constants.AUDIO_PATH path)
        {
            Path = path;
        }
    }
}
