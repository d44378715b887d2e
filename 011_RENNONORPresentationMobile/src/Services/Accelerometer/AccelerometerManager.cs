/*
 * Turns shake detection on or off to match the logger's shake-to-log setting, and answers a
 * detected shake by asking the logging service to offer a log send. UpdateShakeToLog attaches the
 * handler when it starts the sensor and detaches it when it stops it, and the handler throttles
 * shakes through _lastShakeTime.
 */
using RENNONOR.Core;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Locator;
using Xamarin.Forms;
using System;
using Xamarin.Essentials;
using RENNONOR.Core.Utilities;
using Utilities = RENNONOR.Core.Utilities.Utilities;

namespace RENNONOR.Presentation.Mobile.Services.Accelerometer
{
    public class AccelerometerManager : IAccelerometer
    {
        const int MIN_SHAKE_INTERVAL = 3000;
        double _lastShakeTime = 0;

        public void UpdateShakeToLog()
        {
            if (Core.Logger.Instance.IsShakeToLogEnabled)
            {
                Logger.D("Enabling shake-to-log.", MemberName: "UpdateShakeToLog", LineNumber: 33);
                try
                {
                    // If Start throws, the handler below is never attached, and the exception is
                    // only logged.
                    Xamarin.Essentials.Accelerometer.Start(SensorSpeed.UI);
                    Xamarin.Essentials.Accelerometer.ShakeDetected += Accelerometer_ShakeDetected;
                }
                catch (Exception ex)
                {
                    Logger.E("UpdateShakeToLog() caught exception: " + ex.Message, MemberName: "UpdateShakeToLog", LineNumber: 42);
                }
            }
            else
            {
                Logger.D("Disabling shake-to-log.", MemberName: "UpdateShakeToLog", LineNumber: 47);
                try
                {
                    Xamarin.Essentials.Accelerometer.Stop();
                    Xamarin.Essentials.Accelerometer.ShakeDetected -= Accelerometer_ShakeDetected;
                }
                catch (Exception ex)
                {
                    Logger.E("UpdateShakeToLog() caught exception: " + ex.Message, MemberName: "UpdateShakeToLog", LineNumber: 56);
                }
            }
        }

        async void Accelerometer_ShakeDetected(object sender, EventArgs e)
        {
            // The time difference is scaled by 1000 and must exceed MIN_SHAKE_INTERVAL: a
            // difference of 2.5 gives 2500 and the shake is dropped, while 3.5 gives 3500 and it
            // passes.
            if ((Utilities.CurrentTime(DateTime.Now) - _lastShakeTime) * 1000 > MIN_SHAKE_INTERVAL)
            {
                // The stamp is taken before the await, so shakes that come while the prompt is
                // open are throttled too.
                _lastShakeTime = Utilities.CurrentTime(DateTime.Now);

                await RENNONORLocator.Instance.Resolve<IAppCenterLogging>().AskSendLog("");
            }
        }
    }
}
