using System.Collections.Generic;
using System.Linq;
using RENNONOR.Core.Platform.EventArgs;
using RENNONOR.Core.Products.Halo.Endpoints.HaloP;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.IOMessages.DIAG;
using Xunit;
using AtlasSetSHHEnabledOutgoingMessage = RENNONOR.Core.Products.Atlas.IOMessages.DIAG.SetSHHEnabledOutgoingMessage;
using RemappableButtonPressedEventMessage = RENNONOR.Core.Products.Atlas.IOMessages.DIAG.RemappableButtonPressedEventMessage;

namespace RENNONOR.Tests
{
    public class DIAGMessageTests
    {
        // The Halo P TX endpoint sends from USB_BASE_PC (0x06) to TRANSMITTER (0x04).
        static readonly HaloPTXApplicationEndpoint Endpoint = new HaloPTXApplicationEndpoint();

        static byte[] Frame(params byte[] head) => head.Concat(new byte[64 - head.Length]).ToArray();

        [Fact]
        public void OutgoingFrameCarriesCommandAddressesSubCommandAndPayload()
        {
            // [cmd, dst, src, sub-command, payload...]
            Assert.Equal(Frame(0xB8, 0x04, 0x06, 0x01, 0x01), new SetSHHEnabledOutgoingMessage(true).Buffer(Endpoint));
            // Atlas's 61-byte payload carries its sub-command itself: [cmd, dst, src, payload...]
            Assert.Equal(Frame(0xDD, 0x04, 0x06, 0x0E, 0x01), new AtlasSetSHHEnabledOutgoingMessage(true).Buffer(Endpoint));
        }

        [Theory]
        [InlineData(0xB8, 0x02, 0x01, RESPONSE_MESSAGE_STATUS.VALID)]
        [InlineData(0xB8, 0x03, 0x01, RESPONSE_MESSAGE_STATUS.BAD_STATUS)]
        [InlineData(0x82, 0x02, 0x01, RESPONSE_MESSAGE_STATUS.MISMATCHED)]
        [InlineData(0xB8, 0x02, 0x03, RESPONSE_MESSAGE_STATUS.MISMATCHED_SUB_COMMAND)]
        public void IncomingFrameIsCheckedAgainstTheSentMessage(byte command, byte status, byte subCommand, RESPONSE_MESSAGE_STATUS expected)
        {
            // [cmd, dst, src, status, sub-command, payload...] answering SetSHHEnabled(true).
            var incoming = Frame(command, 0x06, 0x04, status, subCommand);
            var sent = new SetSHHEnabledOutgoingMessage(true);

            Assert.Equal(expected, new SetSHHEnabledIncomingMessage().ResponseStatus(sent, incoming, Endpoint));
        }

        class ReadingEndpoint : HaloPTXApplicationEndpoint
        {
            // What the device hands over in one read.
            public void Read(byte[] data) => OnDeviceBufferReceived(null, new BufferReceivedEventArgs(data, 0));
        }

        [Fact]
        public void ReadHoldingTwoFramesDeliversBoth()
        {
            var endpoint = new ReadingEndpoint();
            endpoint.RegisterEventMessages(new List<EventIOMessage> { new RemappableButtonPressedEventMessage() });
            var buttons = new List<byte>();
            endpoint.EventMessageReceived += (e, msg) => buttons.Add(msg.Buffer[3]);

            // Two button-pressed events (0xE1) in one 128-byte read.
            endpoint.Read(Frame(0xE1, 0x06, 0x04, 0x01).Concat(Frame(0xE1, 0x06, 0x04, 0x02)).ToArray());

            Assert.Equal(new byte[] { 0x01, 0x02 }, buttons);
        }
    }
}
