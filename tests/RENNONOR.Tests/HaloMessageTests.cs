using System.Linq;
using System.Text;
using RENNONOR.Core.Products.Halo.Endpoints.HaloP;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;
using RENNONOR.Core.Products.Halo.IOMessages.DIAGNBand;
using RENNONOR.Core.Products.IOMessages;
using Xunit;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Tests
{
    public class HaloMessageTests
    {
        // The Halo P TX endpoint sends from USB_BASE_PC (0x06) to TRANSMITTER (0x04).
        static readonly HaloPTXApplicationEndpoint Endpoint = new HaloPTXApplicationEndpoint();

        static byte[] Frame(params byte[] head) => head.Concat(new byte[64 - head.Length]).ToArray();

        [Fact]
        public void SetMessagesCarryTheirCommandSubCommandAndValues()
        {
            // SET_EFFECTS / SET_SHH_LEVEL, level 42.
            Assert.Equal(Frame(0xB8, 0x04, 0x06, 0x08, 42), new SetSHHLevelOutgoingMessage(42).Buffer(Endpoint));
            // APP_COMMAND / SET_BASS_BOOST_LEVEL, [path BLUETOOTH, level 40].
            Assert.Equal(Frame(0xA1, 0x04, 0x06, 0x86, 0x02, 40), new SetBassBoostLevelOutgoingMessage(AUDIO_PATH.BLUETOOTH, 40).Buffer(Endpoint));
        }

        [Fact]
        public void SavedPresetNameTakesThirtyTwoAsciiBytesAndReadsBack()
        {
            byte[] head = { 0xA1, 0x04, 0x06, 0x73, 0x01, 0x03 };
            Assert.Equal(Frame(head.Concat(Encoding.ASCII.GetBytes("Night")).ToArray()),
                new SaveNBandEQPresetOutgoingMessage(AUDIO_PATH.MIC, 3, "Night").Buffer(Endpoint));

            string longName = new string('a', 16) + new string('b', 24);
            byte[] sent = new SaveNBandEQPresetOutgoingMessage(AUDIO_PATH.MIC, 3, longName).Buffer(Endpoint);
            Assert.Equal(Frame(head.Concat(Encoding.ASCII.GetBytes(longName.Substring(0, 32))).ToArray()), sent);

            // The preset reply: [cmd, dst, src, status, sub, path, index, 10 values, name].
            var reply = new GetNBandEQPresetIncomingMessage();
            reply.SetBuffer(Frame(new byte[] { 0xA1, 0x06, 0x04, 0x02, 0x76, 0x01, 0x03 }.Concat(new byte[10]).Concat(sent.Skip(6).Take(32)).ToArray()), Endpoint);
            Assert.Equal(longName.Substring(0, 32), reply.Name);
            Assert.Equal(AUDIO_PATH.MIC, reply.Path);
            Assert.Equal(3, reply.Index);
        }

        [Fact]
        public void SettingsReplyIsDecodedFromItsPayloadOffsets()
        {
            byte[] frame = Frame(0xA1, 0x06, 0x04, 0x02, 0x20);
            // Frame index = payload index + 5.
            frame[5 + 0] = 70;                                  // game volume
            frame[5 + 3] = 1;                                   // battery charging
            frame[5 + 13] = 1;                                  // console radio link active
            frame[5 + 20] = (byte)TX_STATE.CONSOLE;
            frame[5 + 25] = (byte)SHH_PRESET.GUNSHOTS;
            frame[5 + 32] = (byte)MIC_BASIC_EQ.MIC_3;
            frame[5 + 35] = 60;                                 // game/chat mix level

            var request = new GetSettingsOutgoingMessage(true);
            var reply = new GetSettingsIncomingMessage();
            Assert.Equal(RESPONSE_MESSAGE_STATUS.VALID, reply.ResponseStatus(request, frame, Endpoint));
            reply.SetBuffer(frame, Endpoint);

            Assert.Equal(70, reply.GameVolume);
            Assert.True(reply.BatteryCharging);
            Assert.False(reply.MicMuteEnabled);
            Assert.True(reply.ConsoleRadioLinkActive);
            Assert.Equal(TX_STATE.CONSOLE, reply.TXState);
            Assert.Equal(SHH_PRESET.GUNSHOTS, reply.SHHPreset);
            Assert.Equal(MIC_BASIC_EQ.MIC_3, reply.MicBasicPreset);
            Assert.Equal(60, reply.GameChatMixLevel);
        }
    }
}
