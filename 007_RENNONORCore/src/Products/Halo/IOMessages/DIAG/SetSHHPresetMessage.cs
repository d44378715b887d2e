using System;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Halo.IOMessages.DIAG
{
    /// <summary>
    /// Selects the SHH preset: APP_COMMAND (0xA1), sub-command SET_SHH_PRESET (0x84), payload[0] =
    /// the preset. The device acknowledges it with a plain DIAG response.
    /// </summary>
    public class SetSHHPresetOutgoingMessage : OutgoingDIAGMessage
    {
        public Constants.SHH_PRESET Preset { get; set; }

        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.APP_COMMAND; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.SET_SHH_PRESET; }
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
                payload[0] = (byte)Preset;
                return payload;
            }
        }

        public SetSHHPresetOutgoingMessage(Constants.SHH_PRESET preset)
        {
            Preset = preset;
        }
    }
}
