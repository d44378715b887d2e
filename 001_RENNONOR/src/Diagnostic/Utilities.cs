/*
 * Maps each logger level to its localized display name through an extension method; OFF falls back
 * to the Off text.
 */
using RENNONOR.Resources.Localization;

namespace RENNONOR.Diagnostic
{
    public static class Utilities
    {
        public static string LocalizedName(this LoggerLevel level)
        {
            switch (level)
            {
                case LoggerLevel.CRITICAL:
                    return Localized.Critical;
                case LoggerLevel.DEBUG:
                    return Localized.Debug;
                case LoggerLevel.ERROR:
                    return Localized.Error;
                case LoggerLevel.INFO:
                    return Localized.Info;
                case LoggerLevel.TRACE:
                    return Localized.Trace;
                case LoggerLevel.WARN:
                    return Localized.Warning;
                // OFF shares the default branch, so a cast value outside the enum, such as
                // (LoggerLevel)42, also shows as the Off text.
                case LoggerLevel.OFF:
                default:
                    return Localized.Off;
            }
        }
    }
}
