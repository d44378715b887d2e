/*
 * Persists analytics state (last headset, version, build, log level, run mode, diagnostics flag)
 * as strings on Storage.Default and saves after every write. Each store method writes, saves, then
 * reports whether the stored string is non-empty. Each getter turns an empty stored string into
 * null, except the log level getter. Enums are kept as their integer value in text and booleans as
 * "1" or "0". Shake-to-log and the E800 dialog flag are not kept here and answer null.
 */
using RENNONOR.Core;
using RENNONOR.Core.Diagnostic;
using RENNONOR.Core.Storage;

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.WPF.Storage.AnalyticsStateManager))]

namespace RENNONOR.App.WPF.Storage
{
    public class AnalyticsStateManager : IAnalyticsState
    {
        /// <summary>
        /// The result is read back after Save, so storing null or "" gives false and any other text
        /// gives true.
        /// </summary>
        public bool? StoreLastUsedHeadset(string headset)
        {
            Storage.Default.LastUsedHeadset = headset;
            Storage.Default.Save();
            return !string.IsNullOrEmpty(Storage.Default.LastUsedHeadset);
        }

        public string GetLastUsedHeadset()
        {
            var value = Storage.Default.LastUsedHeadset;
            return string.IsNullOrEmpty(value) ? null : value;
        }

        public bool? StoreLastUsedVersion(string lastUsedVersion)
        {
            Storage.Default.LastUsedVersion = lastUsedVersion;
            Storage.Default.Save();
            return !string.IsNullOrEmpty(Storage.Default.LastUsedVersion);
        }

        public string GetLastUsedVersion()
        {
            var value = Storage.Default.LastUsedVersion;
            return string.IsNullOrEmpty(value) ? null : value;
        }

        public bool? StoreLastUsedBuild(string lastUsedBuild)
        {
            Storage.Default.LastUsedBuild = lastUsedBuild;
            Storage.Default.Save();
            return !string.IsNullOrEmpty(Storage.Default.LastUsedBuild);
        }

        public string GetLastUsedBuild()
        {
            var value = Storage.Default.LastUsedBuild;
            return string.IsNullOrEmpty(value) ? null : value;
        }

        public bool? StoreLogLevel(LoggerLevel logLevel)
        {
            // Stored as the enum's integer in text: a level whose value is 2 becomes "2", and
            // GetLogLevel parses it back.
            Storage.Default.LogLevel = ((int) logLevel).ToString();
            Storage.Default.Save();
            return !string.IsNullOrEmpty(Storage.Default.LogLevel);
        }

        public LoggerLevel? GetLogLevel()
        {
            var value = Storage.Default.LogLevel;
            // When nothing is stored this gives default(LoggerLevel), not null, unlike the other
            // getters; int.Parse throws if the stored text is not a whole number.
            return string.IsNullOrEmpty(value) ? default(LoggerLevel) : (LoggerLevel) int.Parse(value);
        }

        public bool? StoreRunMode(RUN_MODE runMode)
        {
            Storage.Default.RunMode = ((int) runMode).ToString();
            Storage.Default.Save();
            return !string.IsNullOrEmpty(Storage.Default.RunMode);
        }

        public RUN_MODE? GetRunMode()
        {
            var value = Storage.Default.RunMode;
            return string.IsNullOrEmpty(value) ? null : (RUN_MODE?) int.Parse(value);
        }

        /// <summary>
        /// Neither store nor get touches Storage for shake-to-log or the E800 flag; all four
        /// methods return null.
        /// </summary>
        public bool? StoreIsShakeToLogEnabled(bool isEnabled)
        {
            return null;
        }

        public bool? GetIsShakeToLogEnabled()
        {
            return null;
        }

        public bool? StoreShowE800AlertDialog(bool showE800AlertDialog)
        {
            return null;
        }

        public bool? GetShowE800AlertDialog()
        {
            return null;
        }

        public bool? StoreDiagnosticsEnabled(bool isEnabled)
        {
            // The flag is written as "1" or "0", so the stored string is never empty and this
            // returns true after saving.
            Storage.Default.DiagnosticsEnabled = isEnabled ? "1" : "0";
            Storage.Default.Save();
            return !string.IsNullOrEmpty(Storage.Default.DiagnosticsEnabled);
        }

        public bool? GetIsDiagnosticsEnabled()
        {
            var value = Storage.Default.DiagnosticsEnabled;
            // Empty means never stored and gives null; "1" gives true, and any other text gives
            // false.
            return string.IsNullOrEmpty(value) ? null : value == "1";
        }

        /// <summary>
        /// The body is empty, so no stored value is cleared.
        /// </summary>
        public void CleanPersistantStateVersion()
        {
        }
    }
}
