using System;
using System.Collections.Generic;
using System.Timers;

namespace RENNONOR.Core.Services.Watchdog
{
    /// <summary>
    /// Timer-based watchdog. Once started, it checks every timeout milliseconds that Feed was
    /// called since the previous check. A check without a feed is a hang: the timer stops and
    /// Hanged is set; the first MaxIntents hangs call HangedAction with HangedActionArguments
    /// (the owner restarts its work and calls Start again), and the hang after those calls
    /// StopAction. Dispose stops it for good.
    /// </summary>
    public class Watchdog : IWatchdog
    {
        private readonly object _lock = new object();
        private Timer _timer;
        private bool _fed;
        private int _intents;
        private bool _disposed;

        public int MaxIntents { get; set; }
        public bool Hanged { get; set; }
        public Action<List<object>> HangedAction { get; set; }
        public List<object> HangedActionArguments { get; set; }
        public Action StopAction { get; set; }

        /// <summary>
        /// timeout is in milliseconds. Starting again after a hang keeps the count of hangs
        /// already handled.
        /// </summary>
        public void Start(int timeout = 60000)
        {
            lock (_lock)
            {
                if (_disposed)
                {
                    return;
                }

                StopTimer();
                Hanged = false;
                _fed = false;

                _timer = new Timer(timeout);
                _timer.AutoReset = true;
                _timer.Elapsed += OnTimerElapsed;
                _timer.Start();
            }
        }

        public void Feed()
        {
            lock (_lock)
            {
                _fed = true;
            }
        }

        public void Dispose()
        {
            lock (_lock)
            {
                _disposed = true;
                StopTimer();
            }
        }

        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            bool callHangedAction;

            lock (_lock)
            {
                // A tick from a timer that has since been replaced or stopped is ignored.
                if (_disposed || sender != _timer)
                {
                    return;
                }

                if (_fed)
                {
                    _fed = false;
                    return;
                }

                StopTimer();
                Hanged = true;
                callHangedAction = _intents < MaxIntents;
                if (callHangedAction)
                {
                    _intents++;
                }
            }

            // The actions run outside the lock, since they may call Start or Dispose.
            if (callHangedAction)
            {
                HangedAction?.Invoke(HangedActionArguments);
            }
            else
            {
                StopAction?.Invoke();
            }
        }

        private void StopTimer()
        {
            if (_timer != null)
            {
                _timer.Elapsed -= OnTimerElapsed;
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
            }
        }
    }
}
