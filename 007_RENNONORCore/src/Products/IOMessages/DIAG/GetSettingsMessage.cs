using System;

namespace RENNONOR.Core.Products.IOMessages.DIAG
{
    /// <summary>
    /// The settings reply. Each product's reply derives from it and reads its own fields from
    /// Payload.
    /// </summary>
    public class GetSettingsIncomingMessage : IncomingDIAGMessage
    {
    }

    /// <summary>
    /// Asks for the device's settings (COMMAND_ID.GET_SETTINGS). Each product's request derives
    /// from it and names its own sub-command and reply type.
    /// </summary>
    public class GetSettingsOutgoingMessage : OutgoingDIAGMessage
    {
        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.GET_SETTINGS; }
        }

        public override Type ResponseMessageType
        {
            get { return typeof(GetSettingsIncomingMessage); }
        }
    }
}
