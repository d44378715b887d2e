/*
 * Adds an extension that turns a LoggerLevel into its localized display name, taken from the
 * Localization.Localized resource strings.
 */
using RENNONOR.Core.Diagnostic;

namespace RENNONOR.Core.Diagnostic
{
    public static class Utilities
    {
        public static string LocalizedName(this LoggerLevel level)
        {
            switch (level)
            {
                case LoggerLevel.CRITICAL:
                    return Localization.Localized.Critical;
                case LoggerLevel.DEBUG:
                    return Localization.Localized.Debug;
                case LoggerLevel.ERROR:
                    return Localization.Localized.Error;
                case LoggerLevel.INFO:
                    return Localization.Localized.Info;
                case LoggerLevel.TRACE:
                    return Localization.Localized.Trace;
                case LoggerLevel.WARN:
                    return Localization.Localized.Warning;
                // OFF, and any value not listed above, both fall through to the Off string.
                case LoggerLevel.OFF:
                default:
                    return Localization.Localized.Off;

            }
        }
    }
}
