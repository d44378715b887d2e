// Stand-in for the platform ticker that drives Xamarin.Forms animations: a real timer, a frame every 16 ms,
// each frame run on the main thread (a frame is skipped while the last one still waits there).
using System.Threading;
using Xamarin.Forms.Internals;

namespace RENNONOR.Host.Platform
{
    sealed class HeadlessTicker : Ticker
    {
        readonly MainThreadDispatcher _dispatcher;
        Timer _timer;
        int _frameQueued;

        public HeadlessTicker(MainThreadDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        protected override void EnableTimer()
        {
            _timer = new Timer(_ =>
            {
                if (Interlocked.Exchange(ref _frameQueued, 1) == 1)
                    return;
                _dispatcher.Post(() =>
                {
                    Volatile.Write(ref _frameQueued, 0);
                    SendSignals(-1);
                });
            }, null, 0, 16);
        }

        protected override void DisableTimer()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }
}
