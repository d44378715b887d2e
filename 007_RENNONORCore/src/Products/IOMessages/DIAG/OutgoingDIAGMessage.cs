using System;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.IOMessages.DIAG
{
    /// <summary>
    /// A DIAG request: 64 bytes [CommandID, DST, SRC, SubCommandID, 60-byte payload], with the
    /// addresses taken from the DIAGEndpoint it is sent on. A message whose Payload is 61 bytes
    /// carries its sub-command as payload[0] instead, so the frame is [CommandID, DST, SRC,
    /// 61-byte payload].
    /// </summary>
    public abstract class OutgoingDIAGMessage : OutgoingIOMessage
    {
        public abstract byte CommandID { get; }

        /// <summary>
        /// 0 when the command has no sub-command.
        /// </summary>
        public virtual byte SubCommandID
        {
            get { return 0; }
        }

        /// <summary>
        /// 60 zero bytes; subclasses put their values in.
        /// </summary>
        public override byte[] Payload
        {
            get { return new byte[Constants.OUTGOING_MESSAGE_PAYLOAD_SIZE]; }
        }

        /// <summary>
        /// A payload shorter than its space is padded with zeros; a longer one throws.
        /// </summary>
        public override byte[] Buffer(ProductEndpoint endpoint)
        {
            var diagEndpoint = (DIAGEndpoint)endpoint;
            byte[] payload = Payload;
            byte[] buffer = new byte[Constants.OUTGOING_MESSAGE_SIZE];

            buffer[Constants.MESSAGE_COMMAND_ID_INDEX] = CommandID;
            buffer[Constants.OUTGOING_MESSAGE_DST_INDEX] = (byte)diagEndpoint.DestinationAddress;
            buffer[Constants.OUTGOING_MESSAGE_SRC_INDEX] = (byte)diagEndpoint.SourceAddress;

            int payloadIndex;
            if (payload.Length == Constants.OUTGOING_MESSAGE_PAYLOAD_SIZE_WITH_SUBCOMMAND_IN_PAYLOAD)
            {
                // payload[0] lands at the sub-command index.
                payloadIndex = Constants.OUTGOING_MESSAGE_HEADER_SIZE_WITHOUT_SUBCOMMAND_ID;
            }
            else
            {
                buffer[Constants.OUTGOING_MESSAGE_SUB_COMMAND_ID_INDEX] = SubCommandID;
                payloadIndex = Constants.OUTGOING_MESSAGE_HEADER_SIZE;
            }
            Array.Copy(payload, 0, buffer, payloadIndex, payload.Length);

            return buffer;
        }

        public override string ToString()
        {
            return string.Format("<{0}> CommandID: 0x{1:X2}, SubCommandID: 0x{2:X2}", GetType().Name, CommandID, SubCommandID);
        }
    }
}
