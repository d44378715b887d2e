// Stand-in for 005's IntervalAudioPlayer: plays a sound (an AudioPlayer) every interval, and once at the
// start unless told not to; as in 005, a second Start before Stop keeps the first interval.
using System.Timers;
using RENNONOR.Core;
using RENNONOR.Core.Platform;

namespace RENNONOR.Host.Platform
{
    public sealed class IntervalAudioPlayer : IIntervalAudioPlayer
    {
        readonly object _lock = new object();
        Timer _timer;

        public AudioPlayer Player { get; private set; }

        public bool IsRunning
        {
            get { lock (_lock) return _timer != null; }
        }

        public double Interval
        {
            get { lock (_lock) return _timer?.Interval ?? 0; }
        }

        public void Init(string filename)
        {
            Player = new AudioPlayer();
            Player.Init(filename);
        }

        public void Start(int intervalMS, bool playImmediately = true)
        {
            lock (_lock)
            {
                if (_timer == null)
                {
                    _timer = new Timer(intervalMS);
                    _timer.Elapsed += Timer_Elapsed;
                }
                _timer.Start();
            }
            if (playImmediately)
                Player.Play();
        }

        public void Stop()
        {
            lock (_lock)
            {
                if (_timer == null)
                {
                    Logger.E("exception: the interval player was not started");
                    return;
                }
                _timer.Elapsed -= Timer_Elapsed;
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
            }
        }

        void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Player.Play();
        }
    }
}
