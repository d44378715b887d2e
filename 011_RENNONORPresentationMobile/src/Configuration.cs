using RENNONOR.Core;

namespace RENNONOR.Presentation.Mobile
{
    /// <summary>
    /// Static settings read before the service locator exists, so they cannot be injected; changing
    /// them affects every view model that reads them.
    /// </summary>
    public class Configuration
    {
        //Uninjectable because they are static and need to be used before the injector is configured
        public static DEVELOPMENT_OPTION DevelopmentOptions = DEVELOPMENT_OPTION.SIMULATE_PRODUCT | DEVELOPMENT_OPTION.CALCULATOR;

        // File logging related settings
        public static bool LogToFile = true;
        public static bool LogStackInfo = false;
        public static string LogFilename = "rennonor.log";
        public static string LogFileBackupname = "backup_rennonor.log";

        /* Used to ensure the app doesn't interact with the bluetooth chip */
        public static bool DisablePolling = false;

        /// <summary>
        /// Left false here; its meaning comes from code that reads this flag.
        /// </summary>
        public static bool EnableBackgroundDisconnect = false;
    }
}
