using RENNONOR.Core.Diagnostic;

namespace RENNONOR.Core.Storage
{
    /// <summary>
    /// This interface provides an entry gate to define the interactions
    /// of the implementation for a <see cref="IAnalytics"/> related storage.
    /// </summary>
    public interface IAnalyticsState
    {
        /// <summary>
        /// Stores the last used headset.
        /// </summary>
        /// <param name="headset">headset name</param>
        bool? StoreLastUsedHeadset(string headset);

        /// <summary>
        /// Gets the last used headset.
        /// </summary>
        /// <returns>headset name</returns>
        string GetLastUsedHeadset();
        
        /// <summary>
        /// Stores the specified log level
        /// </summary>
        /// <returns><c>true</c>, if log level was stored, <c>false</c> otherwise.</returns>
        /// <param name="logLevel">Log level.</param>
        bool? StoreLogLevel(LoggerLevel logLevel);

        /// <summary>
        /// Gets the log level.
        /// </summary>
        /// <returns>The log level.</returns>
        LoggerLevel? GetLogLevel();

        /// <summary>
        /// Stores the is shake to log enabled.
        /// </summary>
        /// <returns><c>true</c>, if is shake to log enabled was stored, <c>false</c> otherwise.</returns>
        /// <param name="isEnabled">If set to <c>true</c> is enabled.</param>
        bool? StoreIsShakeToLogEnabled(bool isEnabled);

        /// <summary>
        /// Gets the is shake to log enabled.
        /// </summary>
        /// <returns>The is shake to log enabled.</returns>
        bool? GetIsShakeToLogEnabled();

        /// <summary>
        /// Stores the run mode.
        /// </summary>
        /// <returns><c>true</c>, if run mode was stored, <c>false</c> otherwise.</returns>
        /// <param name="runMode">Run mode.</param>
        bool? StoreRunMode(RUN_MODE runMode);

        /// <summary>
        /// Gets the run mode.
        /// </summary>
        /// <returns>The run mode.</returns>
        RUN_MODE? GetRunMode();

        /// <summary>
        /// Stores whether diagnostics are enabled. Read it back with GetIsDiagnosticsEnabled.
        /// </summary>
        bool? StoreDiagnosticsEnabled(bool isEnabled);

        /// <summary>
        /// Returns null when nothing has been stored yet, so the caller must choose a default.
        /// </summary>
        bool? GetIsDiagnosticsEnabled();

        /// <summary>
        /// Cleans the persistant state carried over from previous installations.
        /// </summary>
        void CleanPersistantStateVersion();
    }
}
