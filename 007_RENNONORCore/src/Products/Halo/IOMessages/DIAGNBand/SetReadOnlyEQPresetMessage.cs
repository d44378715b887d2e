using System;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.IOMessages.DIAG;
using Constants = RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Core.Products.Halo.IOMessages.DIAGNBand
{
    /// <summary>
    /// The answer to a read-only preset selection: payload [path, preset, ten band values of the
    /// selected preset (31.5 Hz first, 0 to 100)], the same layout as the live EQ reply. Path is
    /// read from the reply; ApplySettingTask sets it from the request it sent.
    /// </summary>
    public class SetReadOnlyEQPresetIncomingMessage : IncomingDIAGMessage
    {
        public const int PATH_INDEX = 0;
        public const int VALUES_INDEX = 2;
        public const int VALUES_COUNT = 10;

        public Constants.AUDIO_PATH Path { get; set; }

        public byte[] Values
        {
            get
            {
                byte[] values = new byte[VALUES_COUNT];
                Array.Copy(Payload, VALUES_INDEX, values, 0, VALUES_COUNT);
                return values;
            }
        }

        public override void SetBuffer(byte[] buffer, ProductEndpoint endpoint)
        {
            base.SetBuffer(buffer, endpoint);
            Path = (Constants.AUDIO_PATH)Payload[PATH_INDEX];
        }
    }

    /// <summary>
    /// Selects the basic EQ preset of the mic or Bluetooth path, whose band values the app cannot
    /// read otherwise: APP_COMMAND (0xA1), sub-command SET_BASIC_EQ_PRESET (0x78), payload [path,
    /// preset number in the path's *_BASIC_EQ enum]. Unlike SetBasicEQPresetOutgoingMessage, it
    /// reads the selected preset's values from the reply.
    /// </summary>
    public class SetReadOnlyEQPresetOutgoingMessage : OutgoingDIAGMessage
    {
        public Constants.AUDIO_PATH Path { get; set; }
        public byte Index { get; set; }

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
            get { return typeof(SetReadOnlyEQPresetIncomingMessage); }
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

        public SetReadOnlyEQPresetOutgoingMessage(Constants.AUDIO_PATH path, byte eq)
        {
            Path = path;
            Index = eq;
        }
    }
}
