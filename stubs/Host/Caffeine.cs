// Stand-in for 008's Caffeine: keeps the phone's screen on (and the CPU awake) while a firmware update
// runs. Here the host only keeps the state and logs each change.
using RENNONOR.Core.Platform;

namespace RENNONOR.Host.Platform
{
    public sealed class Caffeine : ICaffeine
    {
        public bool IsAwake { get; private set; }

        public void StayAwake(bool awake)
        {
            IsAwake = awake;
            FormsHost.Log.WriteLine($"[platform] keep awake: {awake}");
        }
    }
}
