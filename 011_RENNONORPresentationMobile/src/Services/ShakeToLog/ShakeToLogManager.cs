/*
 * Turns accelerometer shake detection on or off and, when a shake is detected, asks the logging
 * service to offer sending a log. EnableShakeToLog starts or stops the sensor and attaches or
 * detaches the handler. ShakeToLogStatus is read from whether the accelerometer is monitoring. The
 * handler throttles requests using the time of the last accepted shake.
 */
using System;
using RENNONOR.Core;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Utilities;
using Utilities = RENNONOR.Core.Utilities.Utilities;
using Xamarin.Essentials;

namespace RENNONOR.Presentation.Mobile.Services.ShakeToLog
{
    using Accelerometer = Xamarin.Essentials.Accelerometer;

    public class ShakeToLogManager : IShakeToLog
    {
        /// <summary> Required time between shakes </summary>
        const double MIN_SHAKE_INTERVAL = 3000;
        /// <summary>
        /// Time of the last accepted shake; it starts at 0 and changes only when a shake passes the
        /// interval check.
        /// </summary>
        private double _lastShakeTime;

        private IAppCenterLogging _appCenterLogging;
        
        public SHAKE_TO_LOG_MODE ShakeToLogStatus
        {
            get
            {
                try
                {
                    // Reports the live sensor state, not a stored setting; a platform without an
                    // accelerometer throws, and that maps to NOT_SUPPORTED.
                    return Accelerometer.IsMonitoring ? SHAKE_TO_LOG_MODE.ENABLED : SHAKE_TO_LOG_MODE.DISABLED;
                }
                catch (Xamarin.Essentials.FeatureNotSupportedException e)
                {
                    Logger.E(e.Message);
                    return SHAKE_TO_LOG_MODE.NOT_SUPPORTED;
                }
            }
        }

        public ShakeToLogManager()
        {
          
        }

        /// <summary>
        /// The handler is async void, so every exception is caught and logged here instead of
        /// escaping. The logging service is resolved lazily on the first shake. The difference
        /// between two CurrentTime readings is multiplied by 1000 before it is compared with
        /// MIN_SHAKE_INTERVAL. The timestamp is updated before the await, so shakes during the
        /// prompt are throttled too.
        /// </summary>
        async void Accelerometer_ShakeDetected(object sender, EventArgs e)
        {
            try
            {
                if (_appCenterLogging == null)
                {
                    _appCenterLogging = RENNONORLocator.Instance.Resolve<IAppCenterLogging>();
                }
                if ((Utilities.CurrentTime(DateTime.Now) - _lastShakeTime) * 1000 > MIN_SHAKE_INTERVAL)
                {
                    _lastShakeTime = Utilities.CurrentTime(DateTime.Now);
                    

                    await _appCenterLogging.AskSendLog(string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                Logger.E(ex.Message);
            }
        }

        /// <summary>
        /// Enable or disable "Shake-to-log" feature.
        /// </summary>
        /// <param name="enable">True or False</param>
        public void EnableShakeToLog(bool enable)
        {
            if (enable)
            {
                Logger.D("Enabling shake-to-log.");
                try
                {
                    // The status is read again after Start, so a sensor started here falls into
                    // the next branch and gets the handler; a sensor that was already running gets
                    // it as well.
                    if (ShakeToLogStatus == SHAKE_TO_LOG_MODE.DISABLED)
                    {
                        Accelerometer.Start(SensorSpeed.UI);
                    }
                    if (ShakeToLogStatus == SHAKE_TO_LOG_MODE.ENABLED)
                    {
                        // deregister in case we somehow get twice to this if :
                        Accelerometer.ShakeDetected -= Accelerometer_ShakeDetected;
                        Accelerometer.ShakeDetected += Accelerometer_ShakeDetected;
                    }
                }
                catch (Xamarin.Essentials.FeatureNotSupportedException e)
                {
                    Logger.E(e.Message);
                }
            }
            else
            {
                Logger.D("Disabling shake-to-log.");
                try
                {
                    // Only a running sensor is stopped and unhooked; a disabled or unsupported
                    // sensor is left alone.
                    if (ShakeToLogStatus == SHAKE_TO_LOG_MODE.ENABLED)
                    {
                        Accelerometer.Stop();
                        Accelerometer.ShakeDetected -= Accelerometer_ShakeDetected;
                    }
                }
                catch (Xamarin.Essentials.FeatureNotSupportedException e)
                {
                    Logger.E(e.Message);
                }
            }
        }
    }
}
