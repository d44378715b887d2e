/*
 * Pairs an outgoing command 0xDD that turns mic monitoring on or off with the incoming reply type
 * it expects. The outgoing side builds a 64-byte frame from a 3-byte header of command ID, size
 * and group, followed by a 61-byte payload whose first two bytes pick the config item and its
 * state.
 */
using System;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Atlas.IOMessages.DIAG
{
    public class SetMicMonitorEnabledIncomingMessage : IncomingDIAGMessage
    {
        protected override bool IsResponseStatusByteValue(byte incomingStatus, byte outgoingDst)
        {
            // A reply counts as this command's response only when its status byte is 0x83; the
            // outgoing destination argument plays no part.
            return incomingStatus == 0x83;
        }
    }

    public class SetMicMonitorEnabledOutgoingMessage : OutgoingDIAGMessage
    {
        public bool Enabled { get; set; }

        public override byte CommandID
        {
            get { return 0xdd; }
        }

        public override Type ResponseMessageType
        {
            get
            {
                return typeof(SetMicMonitorEnabledIncomingMessage);
            }
        }

        public override byte[] Payload
        {
            get
            {
                // The 61 payload bytes exactly fill the frame after the 3-byte header; all bytes
                // past the first two stay zero.
                byte[] payload = new byte[61];
                payload[0] = 0x0d;//X2 Config
                payload[1] = (byte) (Enabled ? 0x01 : 0x00);//Config State
                return payload;
            }
        }

        public override byte[] Buffer(ProductEndpoint endpoint)
        {
            byte[] buffer = new byte[64];
            buffer[0] = CommandID;
            buffer[1] = 0x07;//SIZE
            buffer[2] = 0x06;//GROUP
            byte[] payload = Payload;
            // Copies every payload byte into buffer positions 3 to 63, so Payload must stay at
            // least 61 bytes long or the loop throws IndexOutOfRangeException.
            for(int i = 0; i < 61; i++)
            {
                buffer[3 + i] = payload[i];
            }
            return buffer;
        }

        public SetMicMonitorEnabledOutgoingMessage(bool enabled)
        {
            Enabled = enabled;
        }
    }
}
