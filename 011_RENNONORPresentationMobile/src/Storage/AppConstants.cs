using RENNONOR.Core.Storage;

namespace RENNONOR.Presentation.Mobile.Storage
{
    /// <summary>
    /// Names of the app settings the mobile stores keep in Preferences. The stores use nameof of
    /// each member as the key, so a member's name is its stored key; the values repeat Core's
    /// StorageKeys, which name the same settings.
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
