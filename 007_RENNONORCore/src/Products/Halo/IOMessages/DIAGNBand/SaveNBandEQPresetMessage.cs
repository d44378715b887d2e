using System;
using System.Text;
using RENNONOR.Core.Products.IOMessages.DIAG;
using Constants = RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Core.Products.Halo.IOMessages.DIAGNBand
{
    /// <summary>
    /// Saves the live N-band EQ of a path as a named preset: APP_COMMAND (0xA1), sub-command
    /// SAVE_NBAND_EQ_PRESET (0x73), payload [path, index, name]. The name takes
    /// CUSTOM_EQ_NAME_LENGTH (32) bytes, one ASCII byte a character ('?' for any other
    /// character), cut at 32 and zero-padded, as GetNBandEQPresetIncomingMessage reads it back.
    /// The device acknowledges it with a plain DIAG response.
    /// </summary>
    public class SaveNBandEQPresetOutgoingMessage : OutgoingDIAGMessage
    {
        public const int NAME_INDEX = 2;

        public Constants.AUDIO_PATH Path { get; set; }
        public byte Index { get; set; }
        public string Name { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.APP_COMMAND; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.SAVE_NBAND_EQ_PRESET; }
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
                byte[] name = Encoding.ASCII.GetBytes(Name ?? string.Empty);
                Array.Copy(name, 0, payload, NAME_INDEX, Math.Min(name.Length, Constants.CUSTOM_EQ_NAME_LENGTH));
                return payload;
            }
        }

        public SaveNBandEQPresetOutgoingMessage(Constants.AUDIO_PATH path, byte index, string name)
        {
            Path = path;
            Index = index;
            Name = name;
        }

        public override string ToString()
        {
            return base.ToString() + string.Format(", Path: {0}, Index: {1}, Name: {2}", Path, Index, Name);
        }
    }
}
