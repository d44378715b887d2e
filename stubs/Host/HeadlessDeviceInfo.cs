// Stand-in for the platform's Device.Info: a phone screen (1080x1920 pixels, scale 3, portrait) for the
// mobile apps, a 1920x1080 desktop screen otherwise.
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace RENNONOR.Host.Platform
{
    sealed class HeadlessDeviceInfo : DeviceInfo
    {
        readonly bool _phone;

        public HeadlessDeviceInfo(bool phone)
        {
            _phone = phone;
            CurrentOrientation = phone ? DeviceOrientation.Portrait : DeviceOrientation.Landscape;
        }

        public override Size PixelScreenSize => _phone ? new Size(1080, 1920) : new Size(1920, 1080);

        public override Size ScaledScreenSize => new Size(PixelScreenSize.Width / ScalingFactor, PixelScreenSize.Height / ScalingFactor);

        public override double ScalingFactor => _phone ? 3 : 1;
    }
}
