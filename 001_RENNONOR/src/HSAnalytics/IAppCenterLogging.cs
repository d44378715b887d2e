/*
 * Sends an event message at an analytics level, optionally with string key-value properties.
 */
using System.Collections.Generic;

namespace RENNONOR.HSAnalytics
{
    public interface IAppCenterLogging
    {
        void LogEvent(AnalyticsLogLevel level, string message);
        void LogEvent(AnalyticsLogLevel level, string message, Dictionary<string, string> dict);
    }
}
