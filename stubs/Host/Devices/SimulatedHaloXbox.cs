// Stand-in for a Halo X transmitter (USB dongle) switched to its Xbox mode (VID 0x10F5, PID 0x2220): a
// game controller on the GIP transport, not a HID device, as 009's GIPDevice finds it. Like that one it
// connects by itself once it is plugged in (DISCONNECTED -> CONNECTED) and takes no reports, so it answers
// nothing it is sent.
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;

namespace RENNONOR.Host.Platform.Devices
{
    public sealed class SimulatedHaloXbox : SimulatedDevice
    {
        public SimulatedHaloXbox() : base("Simulated Halo X TX <Xbox mode>", USB_VID.SELRIMEX, USB_PID.HALOX_TX_GIP_APP, LOGICAL_TRANSPORT_TYPE.GIP)
        {
        }

        protected override void OnPlugged() =>
            Post(() => ChangeState(CONNECTION_STATE.CONNECTED, (string)Configuration[IODEVICE_CONFIGURATION_KEY.DESCRIPTION]));

        protected override byte[] OnOutputReport(byte[] report) => null;
    }
}
