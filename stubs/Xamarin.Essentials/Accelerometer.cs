// Stand-in for Xamarin.Essentials.Accelerometer (the served netstandard build throws). This machine has no
// motion sensor: readings (in g, as the phone's sensor gives them) are fed by the host or a test through
// Feed, and while the accelerometer is started they drive the shake detection the app listens to.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Xamarin.Essentials
{
    public enum SensorSpeed
    {
        Default = 0,
        UI = 1,
        Game = 2,
        Fastest = 3
    }

    public static class Accelerometer
    {
        // A reading is "accelerating" past 13 m/s²; a shake is a window of at least a quarter second
        // (within half a second) in which three quarters of the readings are accelerating.
        const double Gravity = 9.81;
        const double AccelerationThreshold = 13 * 13;
        static readonly TimeSpan MinWindow = TimeSpan.FromMilliseconds(250);
        static readonly TimeSpan MaxWindow = TimeSpan.FromMilliseconds(500);

        static readonly object _lock = new object();
        static readonly Queue<KeyValuePair<DateTime, bool>> _window = new Queue<KeyValuePair<DateTime, bool>>();
        static bool _isMonitoring;

        public static event EventHandler ShakeDetected;

        public static bool IsMonitoring
        {
            get { lock (_lock) return _isMonitoring; }
        }

        public static void Start(SensorSpeed sensorSpeed)
        {
            lock (_lock)
            {
                if (_isMonitoring)
                    throw new InvalidOperationException("Accelerometer has already been started.");
                _isMonitoring = true;
                _window.Clear();
            }
        }

        public static void Stop()
        {
            lock (_lock)
                _isMonitoring = false;
        }

        // One reading of the sensor, taken at the given time (now if none).
        internal static void Feed(double x, double y, double z, DateTime? at = null)
        {
            var time = at ?? DateTime.UtcNow;
            bool shaking;
            lock (_lock)
            {
                if (!_isMonitoring)
                    return;
                var force = (x * x + y * y + z * z) * Gravity * Gravity;
                _window.Enqueue(new KeyValuePair<DateTime, bool>(time, force > AccelerationThreshold));
                while (_window.Count > 0 && time - _window.Peek().Key > MaxWindow)
                    _window.Dequeue();
                var accelerating = _window.Count(r => r.Value);
                shaking = time - _window.Peek().Key >= MinWindow && accelerating >= _window.Count * 3 / 4;
                if (shaking)
                    _window.Clear();
            }
            if (shaking)
                ShakeDetected?.Invoke(null, EventArgs.Empty);
        }
    }
}
