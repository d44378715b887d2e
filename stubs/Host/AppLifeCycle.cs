// Stand-in for 004's AppLifeCycle and for 008's AppLifeCycleBase (under 004's; 003 registers it as it is):
// the Home screens' back button moves the app to the background, as MoveTaskToBack does on the phone; the
// app keeps running.
using RENNONOR.Core.Services.AppLifeCycle;

namespace RENNONOR.Host.Platform
{
    public sealed class AppLifeCycle : IAppLifeCycle
    {
        public bool MoveAppToBackground()
        {
            HostLifecycle.MoveToBackground();
            return true;
        }
    }
}
