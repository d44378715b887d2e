/*
 * Sends App Center analytics events, but only when the event level is at or above the shared app
 * log level, and never on a test cloud run or a virtual device. The shared IAppState, resolved
 * once in the constructor, supplies that level and the install id attached to every event. Each
 * event is named "level: message", and an InvalidOperationException is logged and swallowed rather
 * than passed to the caller.
 */
using System;
using System.Collections.Generic;
using RENNONOR.HSAnalytics;
using RENNONOR.Locator;
using Analytics = Microsoft.AppCenter.Analytics.Analytics;
using Xamarin.Essentials;

namespace RENNONOR.HSAnalytics.AppCenterLogs
{
    public class AppCenterLogging : IAppCenterLogging
    {
        IAppState _appState;

        public AppCenterLogging()
        {
            _appState = RENNONORLocator.Instance.Resolve<IAppState>();
        }

        private bool IsOnTestCloud()
        {
            string onTestCloud = Environment.GetEnvironmentVariable("XAMARIN_TEST_CLOUD");
            // Only the exact value "1" counts, so an unset variable (null) or any other value
            // means not on the test cloud.
            return ((onTestCloud != null) && (onTestCloud.Equals("1")));
        }

        private bool IsEmulatorOrSimulator()
        {
            return DeviceInfo.DeviceType == DeviceType.Virtual;
        }

        public void LogEvent(AnalyticsLogLevel level, string message)
        {
            try
            {
                // Levels that come before AppLogLevel in the enum's order are dropped silently.
                if (_appState.AppLogLevel <= level && !IsOnTestCloud() && !IsEmulatorOrSimulator())
                {
                    var dict = new Dictionary<string, string>();
                    dict.Add("InstallId", _appState.GetInstallId().ToString());
                    Analytics.TrackEvent(String.Format("{0}: {1}", level, message), dict);
                }
            }
            catch (InvalidOperationException e) {
                Logger.E("LogEvent " + e.Message);
            }
        }

        public void LogEvent(AnalyticsLogLevel level, string message, Dictionary<string, string> dict)
        {
            try
            {
                if (_appState.AppLogLevel <= level && !IsOnTestCloud() && !IsEmulatorOrSimulator())
                {
                    // This changes the caller's dictionary, and an InstallId the caller already
                    // set is kept as is.
                    if (!dict.ContainsKey("InstallId"))
                    {
                        dict.Add("InstallId", _appState.GetInstallId().ToString());
                    }

                    lock (dict)
                    {
                        Analytics.TrackEvent(String.Format("{0}: {1}", level, message), dict);
                    }
                }
            }
            catch (InvalidOperationException e)
            {
                Logger.E("LogEvent " + e.Message);
            }
        }
    }
}
