// Stand-in for an Elite 800 P receiver (VID 0x10F5, PID 0x2125): a headset of the older generation, which
// the apps list as unsupported (004's registry) and only recognise when it is plugged in, so it answers
// nothing it is sent.
using RENNONOR.Core.Products;

namespace RENNONOR.Host.Platform.Devices
{
    public sealed class SimulatedElite800 : SimulatedDevice
    {
        public SimulatedElite800() : base("Simulated Elite 800 P RX", USB_VID.SELRIMEX, USB_PID.Elite_800_P_RX)
        {
        }

        protected override byte[] OnOutputReport(byte[] report) => null;
    }
}
