using System;
using HaloConstants = RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Core.Products.IOMessages.DIAG
{
    /// <summary>
    /// The firmware version reply: payload [major, minor, revision].
    /// </summary>
    public class GetMCUVersionIncomingMessage : IncomingDIAGMessage
    {
        public byte MajorNumber
        {
            get { return Payload[0]; }
        }

        public byte MinorNumber
        {
            get { return Payload[1]; }
        }

        public byte RevisionNumber
        {
            get { return Payload[2]; }
        }

        /// <summary>
        /// The revision byte read as two binary-coded decimal digits (0x12 gives 12); Halo versions
        /// take their release number from this form.
        /// </summary>
        public byte DecRevisionNumber
        {
            get { return (byte)((RevisionNumber >> 4) * 10 + (RevisionNumber & 0x0F)); }
        }

        public override string ToString()
        {
            return string.Format("<{0}> {1}.{2}.{3}", GetType().Name, MajorNumber, MinorNumber, RevisionNumber);
        }
    }

    /// <summary>
    /// Asks for the running firmware version: READ_SYSTEM_INFO (0x82), sub-command
    /// FW_VERSION_HEARTBEAT. Any answer also shows the device is alive, so it serves as the
    /// heartbeat too.
    /// </summary>
    public class GetMCUVersionOutgoingMessage : OutgoingDIAGMessage
    {
        public override byte CommandID
        {
            get { return (byte)HaloConstants.COMMAND_ID.READ_SYSTEM_INFO; }
        }

        public override byte SubCommandID
        {
            get { return (byte)HaloConstants.READ_SYSTEM_INFO_SUBCOMMAND_ID.FW_VERSION_HEARTBEAT; }
        }

        public override Type ResponseMessageType
        {
            get { return typeof(GetMCUVersionIncomingMessage); }
        }
    }
}
