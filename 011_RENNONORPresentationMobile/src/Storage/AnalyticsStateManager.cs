/*
 * Keeps analytics and diagnostics settings in Xamarin.Essentials Preferences: the last headset,
 * log level, shake-to-log flag, run mode and diagnostics flag. Each key is the nameof text of an
 * AppConstants member, so it is the member's name and not its value. Every store method removes
 * the old entry, writes the new one and returns true. Each getter has its own rule for a missing
 * key. CleanPersistantStateVersion clears the run mode and several rating keys.
 */
using RENNONOR.Core;
using RENNONOR.Core.Diagnostic;
using RENNONOR.Core.Storage;
using RENNONOR.Core.Utilities;
using Xamarin.Essentials;

namespace RENNONOR.Presentation.Mobile.Storage
{
    public class AnalyticsStateManager : IAnalyticsState
    {
        public bool? StoreLastUsedHeadset(string headset)
        {
            // Every setter here follows the same remove-then-set pattern, and each returns true
            // without checking the write.
            if (Preferences.ContainsKey(nameof(AppConstants.HeadsetCodeNameString)))
            {
                Preferences.Remove(nameof(AppConstants.HeadsetCodeNameString));
            }
            Preferences.Set(nameof(AppConstants.HeadsetCodeNameString), headset);
            return true;
        }

        public string GetLastUsedHeadset()
        {
            if (Preferences.ContainsKey(nameof(AppConstants.HeadsetCodeNameString)))
            {
                // Null comes back both when the key is missing and when nothing readable is stored
                // under it.
                return  Preferences.Get(nameof(AppConstants.HeadsetCodeNameString),
                    null);
            }            

            return null;
        }

        public bool? StoreLogLevel(LoggerLevel logLevel)
        {
            if (Preferences.ContainsKey(nameof(AppConstants.LogLevel)))
            {
                Preferences.Remove(nameof(AppConstants.LogLevel));
            }
            Preferences.Set(nameof(AppConstants.LogLevel), (int) logLevel);
            return true;
        }

        public LoggerLevel? GetLogLevel()
        {
            if (Preferences.ContainsKey(nameof(AppConstants.LogLevel)))
            {
                return (LoggerLevel) Preferences.Get(nameof(AppConstants.LogLevel),
                    (int) LoggerLevel.Default);
            }

            // A missing log level reads as LoggerLevel.Default, the same value as the fallback
            // passed to Get.
            return LoggerLevel.Default;
        }

        public bool? StoreIsShakeToLogEnabled(bool isEnabled)
        {
            if (Preferences.ContainsKey(nameof(AppConstants.IsShakeToLogEnabled)))
            {
                Preferences.Remove(nameof(AppConstants.IsShakeToLogEnabled));
            }
            // The flag is stored as the string "1" or "0". GetIsShakeToLogEnabled treats any
            // non-empty value other than "0" as enabled, and a missing or empty value as null, so
            // callers can tell unset from off.
            Preferences.Set(nameof(AppConstants.IsShakeToLogEnabled), isEnabled ? "1" : "0" );
            return true;
        }

        public bool? GetIsShakeToLogEnabled()
        {
            if (Preferences.ContainsKey(nameof(AppConstants.IsShakeToLogEnabled)))
            {
                var logEnabled = Preferences.Get(nameof(AppConstants.IsShakeToLogEnabled),
                    string.Empty);
                if (string.IsNullOrEmpty(logEnabled))
                {
                    return null;
                }
                return logEnabled != "0";
            }
            return null;
        }

        public bool? StoreRunMode(RUN_MODE runMode)
        {
            if (Preferences.ContainsKey(nameof(AppConstants.RunMode)))
            {
                Preferences.Remove(nameof(AppConstants.RunMode));
            }
            Preferences.Set(nameof(AppConstants.RunMode), (int) runMode);
            return true;
        }

        public RUN_MODE? GetRunMode()
        {
            if (Preferences.ContainsKey(nameof(AppConstants.RunMode)))
            {
                // Unlike the other getters, a missing run mode gives null; THEN_BY_DAYS is only
                // the fallback for Get when the key exists.
                return (RUN_MODE) Preferences.Get(nameof(AppConstants.RunMode),
                    (int) RUN_MODE.THEN_BY_DAYS);
            }

            return null;
        }

        public bool? StoreDiagnosticsEnabled(bool isEnabled)
        {
            if (Preferences.ContainsKey(nameof(AppConstants.IsDiagnosticsEnabled)))
            {
                Preferences.Remove(nameof(AppConstants.IsDiagnosticsEnabled));
            }
            Preferences.Set(nameof(AppConstants.IsDiagnosticsEnabled), isEnabled);
            return true;
        }

        public bool? GetIsDiagnosticsEnabled()
        {
            if (Preferences.ContainsKey(nameof(AppConstants.IsDiagnosticsEnabled)))
            {
                return  Preferences.Get(nameof(AppConstants.IsDiagnosticsEnabled),
                    false);
            }

            // A missing diagnostics setting reads as false, the same as a stored false.
            return false;
        }

        public void CleanPersistantStateVersion()
        {
            // These are literal keys: "RunMode" matches nameof(AppConstants.RunMode), and the rest
            // match keys written by RateAppStateManager. The rated date and the postpone count are
            // not in the list, so they survive.
            string[] preferences = { "RunMode", 
               "TIMES_USER_HAS_OPENED_THE_APP",
               "NUMBER_CUSTOM_EQ_WAS_SAVE",
               "DATE_APP_WAS_INSTALLED",
               "DATE_USER_HAS_SENT_IMPROVE_FEEDBACK",
               "DATE_USER_POSPOSE_TO_RATED_APP"
           };

            for (int i = 0; i < preferences.Length; i++)
            {
                if (Preferences.ContainsKey(preferences[i]))
                {
                    Preferences.Remove(preferences[i]);
                }
            }
        }
    }
}
