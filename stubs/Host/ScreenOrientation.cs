// Stand-in for 004's ScreenOrientationManager: the activity's requested orientation (portrait, as 004's
// activity starts; the Halo equalizer editors ask for landscape). Here the host keeps it and logs each change.
using RENNONOR.Presentation.Mobile.Services.ScreenOrientation;

namespace RENNONOR.Host.Platform
{
    public sealed class ScreenOrientation : IScreenOrientationService
    {
        bool _landscape;

        public bool Landscape
        {
            get => _landscape;
            set { if (value) Request(true); }
        }

        public bool Portrait
        {
            get => !_landscape;
            set { if (value) Request(false); }
        }

        void Request(bool landscape)
        {
            if (_landscape == landscape)
                return;
            _landscape = landscape;
            FormsHost.Log.WriteLine($"[platform] orientation: {(landscape ? "landscape" : "portrait")}");
        }
    }
}
