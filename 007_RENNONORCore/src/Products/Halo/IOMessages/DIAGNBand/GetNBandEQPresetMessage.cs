using System;
using System.Text;
using RENNONOR.Core.Products.IOMessages.DIAG;
using Constants = RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Core.Products.Halo.IOMessages.DIAGNBand
{
    /// <summary>
    /// A saved N-band preset: payload [path, index, ten band values (31.5 Hz first, 0 to 100),
    /// name in CUSTOM_EQ_NAME_LENGTH (32) ASCII bytes, zero-padded]. An unused slot has an empty
    /// name.
    /// </summary>
    public class GetNBandEQPresetIncomingMessage : IncomingDIAGMessage
    {
        public const int PATH_INDEX = 0;
        public const int INDEX_INDEX = 1;
        public const int VALUES_INDEX = 2;
        public const int VALUES_COUNT = 10;
        public const int NAME_INDEX = VALUES_INDEX + VALUES_COUNT;

        public Constants.AUDIO_PATH Path => (Constants.AUDIO_PATH)Payload[PATH_INDEX];

        /// <summary>
        /// The slot, 0 to 9.
        /// </summary>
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

        /// <summary>
        /// The name bytes up to the first zero.
        /// </summary>
        public string Name
        {
            get
            {
                byte[] payload = Payload;
                int length = 0;
                while (length < Constants.CUSTOM_EQ_NAME_LENGTH && payload[NAME_INDEX + length] != 0)
                    length++;
                return Encoding.ASCII.GetString(payload, NAME_INDEX, length);
            }
        }

        public override string ToString()
        {
            return string.Format("<{0}> Path: {1}, Index: {2}, Name: {3}, Values: {4}", GetType().Name, Path, Index, Name, string.Join(",", Values));
        }
    }

    /// <summary>
    /// Asks for a saved N-band preset: APP_COMMAND (0xA1), sub-command GET_SAVED_NBAND_EQ_PRESET
    /// (0x76), payload [path, index].
    /// </summary>
    public class GetNBandEQPresetOutgoingMessage : OutgoingDIAGMessage
    {
        public Constants.AUDIO_PATH Path { get; set; }
        public byte Index { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.APP_COMMAND; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.GET_SAVED_NBAND_EQ_PRESET; }
        }

        public override Type ResponseMessageType
        {
            get { return typeof(GetNBandEQPresetIncomingMessage); }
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

        public GetNBandEQPresetOutgoingMessage(Constants.AUDIO_PATH path, byte index)
        {
            Path = path;
            Index = index;
        }
    }
}
