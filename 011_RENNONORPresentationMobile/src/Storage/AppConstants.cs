using RENNONOR.Core.Storage;

namespace RENNONOR.Presentation.Mobile.Storage
{
    /// <summary>
    /// Names of the settings AnalyticsStateManager keeps; the stored key is the member's name, the
    /// same key the Core StorageKeys name.
    /// </summary>
    public static class AppConstants
    {
        public const string HeadsetCodeNameString = StorageKeys.HEADSET_CODE_NAME_KEY;
        public const string IsDiagnosticsEnabled = StorageKeys.IS_DIAGNOSTICS_ENABLED;
        public const string IsShakeToLogEnabled = StorageKeys.IS_SHAKE_TO_LOG_ENABLED_KEY;
        public const string LogLevel = StorageKeys.LOG_LEVEL_KEY;
        public const string RunMode = StorageKeys.RUNMODE_KEY;
    }
}
