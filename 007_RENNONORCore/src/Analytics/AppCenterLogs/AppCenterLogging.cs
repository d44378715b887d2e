/*
 * Builds diagnostic log attachments, passes them to the crashes wrapper, and sends analytics
 * events to App Center. The crashes wrapper, device, dialog and app-state services are resolved
 * from RENNONORLocator on first use and then cached. An attachment is a header describing the app,
 * platform, build, product and firmware, followed by an optional comment, an optional description
 * and the log text. The log text is trimmed from its start so that it, the header and the
 * description fit within 65536 characters. Analytics events are sent only at or above the app's
 * log level, and never on test cloud or on an emulator.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using Microsoft.AppCenter.Analytics;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Services.Device;
using RENNONOR.Core.Services.Dialog;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Analytics.AppCenterLogs
{
    public class AppCenterLogging : IAppCenterLogging
    {
        /// <summary>
        /// Character cap for one attachment; trimming removes the oldest log text first.
        /// </summary>
        public const int TOTAL_CHARACTERS_LOG_APPCENTER = 65536;

        /// <summary>
        /// Resolved lazily; when the locator yields null, the methods that use it return without
        /// doing anything.
        /// </summary>
        private IAppCenterCrashes _analyticsCrashes { get; set; }
        private IDevice _deviceManager { get; set; }
        private INativeDialog _dialogManager { get; set; }

        /// <summary>
        /// Cached on the first LogEvent call and not checked for null after being resolved.
        /// </summary>
        IAppState _appState;

        public AppCenterLogging()
        {
        }

        #region TestCloud

        /// <summary>
        /// True only when the variable is exactly "1"; an unset variable counts as not on test
        /// cloud.
        /// </summary>
        private bool IsOnTestCloud()
        {
            var env = Environment.GetEnvironmentVariable("XAMARIN_TEST_CLOUD");

            return (env != null && env.Equals("1"));
        }

        private bool IsEmulatorOrSimulator()
        {
            if (_deviceManager == null)
            {
                _deviceManager = RENNONORLocator.Instance.Resolve<IDevice>();
            }

            return _deviceManager.IsEmulator();
        }

        #endregion

        #region AttachmentLogStrings

        /// <summary>
        /// Produces newline-separated "Label: value" lines; an empty product or firmware value
        /// prints as "?".
        /// </summary>
        private string GetAttachmentHeaderString(DateTime dateTime, string platformName)
        {
            var appName = $"RENNONOR.{platformName}";

            var appVersion = $"{GlobalState.Instance.BuildInfo.VersionString} build {GlobalState.Instance.BuildInfo.BuildString}";

            var product = string.IsNullOrEmpty(GlobalState.Instance.ProductName) ? "?" : GlobalState.Instance.ProductName;

            var firmwareVersion = string.IsNullOrEmpty(GlobalState.Instance.FirmwareVersion) ? "?" : GlobalState.Instance.FirmwareVersion;

            var result = $"App: {appName}\n" +
                $"App version: {appVersion}\n" +
                $"Platform: {platformName}\n" +
                $"Platform version: {GlobalState.Instance.PlatformInfo.VersionDescription}\n" +
                $"Hardware: {GlobalState.Instance.PlatformInfo.HardwareDescription}\n" +
                $"Run configuration: {Core.Utilities.Utilities.String(GlobalState.Instance.RunMode)}\n" +
                $"Debugger attached: {(Debugger.IsAttached ? "Yes" : "No")}\n" +
                $"Date: {Core.Utilities.Utilities.String(dateTime)}\n" +
                $"Product: {product}\n" +
                $"Firmware version: {firmwareVersion}";

            return result;
        }

        private string GetAttachmentDescriptionLogString(string description)
        {
            if (string.IsNullOrEmpty(description)) { return ""; }

            return $"Description:\n{description}\n\n";
        }

        private string GetAttachmentCommentLogString(string comment)
        {
            if (string.IsNullOrEmpty(comment)) { return ""; }

            return $"Comment:\n{comment}\n\n";
        }

        /// <summary>
        /// MAKE SURE TO LOCK ON Logger.Instance WHEN FETCHING LOGS - OR YOU _WILL_ HAVE SYNCHRONIZATION ISSUES!
        /// </summary>
        /// <returns></returns>
        private string GetAttachmentLogString()
        {
            // Get log content.
            string logContent = "";
            // The lock keeps the buffer from changing while it is copied; returning inside the
            // lock releases it on exit.
            lock (Logger.Instance)
            {
                List<LoggerMessage> logContents = Logger.Instance.Log.FetchBufferList();

                for (int ii = 0; ii < logContents.Count; ii++)
                {
                    LoggerMessage message = logContents[ii];
                    // Each line is a UTC timestamp with milliseconds, the level in angle brackets
                    // and the message, ending in a newline.
                    logContent += $"{message.Timestamp.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss.fff UTC")} <{Logger.String(message.Level)}> {message.Message}\n";
                }

                return logContent;
            }
        }

        /// <summary>
        /// Returns how many characters to cut from the start of the content, or 0 if it fits.
        /// Example: header 500 and description 100 leave 64936; content of 70000 gives 5064, and
        /// content of 60000 gives 0. The comment's length is not counted.
        /// </summary>
        private int GetTotalCharactersAvailable(int contentLenght, int headerLenght, int descriptionLenght)
        {
            int totalCharacterAvailable = TOTAL_CHARACTERS_LOG_APPCENTER - (headerLenght + descriptionLenght);

            if (contentLenght <= totalCharacterAvailable) { return 0; }

            return (contentLenght - totalCharacterAvailable);
        }

        #endregion

        #region App Center Functions

        /// <summary>
        /// Resolves the crashes wrapper if needed and silently returns when none is registered;
        /// "Log sent." is logged once TrackError returns.
        /// </summary>
        private void SubmitCondensedLog(string comment, string description)
        {
            if (_analyticsCrashes == null)
            {
                _analyticsCrashes = RENNONORLocator.Instance.Resolve<IAppCenterCrashes>();
            }
            if (_analyticsCrashes == null) { return; }

            _analyticsCrashes.TrackError(GetLogFileStructure(comment, description));

            Logger.I("Log sent.");
        }

        /// <summary>
        /// Returns false when no crashes wrapper can be resolved.
        /// </summary>
        public async Task<bool> HasAppCrashedInLastSessionAsync()
        {
            if (_analyticsCrashes == null)
            {
                _analyticsCrashes = RENNONORLocator.Instance.Resolve<IAppCenterCrashes>();
            }
            if (_analyticsCrashes == null) { return false; }

            return await _analyticsCrashes.HasAppCrashedInLastSessionAsync();
        }

        /// <summary>
        /// Returns a tuple of filename, header and full attachment text, in that order; the comment
        /// is placed before the description but is left out of the length budget.
        /// </summary>
        public Tuple<string, string, string> GetLogFileStructure(string comment, string description)
        {
            var date = DateTime.Now;
            var platform = Core.Platform.Utilities.String(GlobalState.Instance.PlatformInfo.Platform);

            // Create log header string.
            var attachmentHeaderString = GetAttachmentHeaderString(date, platform) + "\n\n";

            // Create log description string
            var attachmentDescriptionLogString = GetAttachmentDescriptionLogString(description);

            // Create log comment string
            var attachmentCommentLogString = GetAttachmentCommentLogString(comment);

            // Create log content.
            var attachmentLogString = "Log:\n" + GetAttachmentLogString();

            // The budget is measured on the labelled string, so whenever characters are cut the
            // "Log:\n" label is removed first.
            var charsExceeded = GetTotalCharactersAvailable(attachmentLogString.Length, attachmentHeaderString.Length, attachmentDescriptionLogString.Length);

            // Keeps the last Length minus charsExceeded characters, so the newest log lines
            // survive.
            attachmentLogString = attachmentLogString.Substring(charsExceeded, (attachmentLogString.Length - charsExceeded));

            var attachmentString = attachmentHeaderString + attachmentCommentLogString + attachmentDescriptionLogString + attachmentLogString;

            // The GUID keeps two logs made in the same instant from sharing a filename.
            var attachmentTempFilename = $"{platform}_{Logger.String(date)}_{Guid.NewGuid().ToString()}.log";

            return new Tuple<string, string, string>(attachmentTempFilename, attachmentHeaderString, attachmentString);
        }

        /// <summary>
        /// Same layout as GetLogFileStructure, but it uses caller-supplied log text and has no
        /// comment section.
        /// </summary>
        public Tuple<string, string, string> GetLogFileStructureFromString(string log, string description)
        {
            var date = DateTime.Now;
            var platform = Core.Platform.Utilities.String(GlobalState.Instance.PlatformInfo.Platform);


            // Create log header string.
            var attachmentHeaderString = GetAttachmentHeaderString(date, platform) + "\n\n";

            // Create log description string
            var attachmentDescriptionLogString = GetAttachmentDescriptionLogString(description);

            // Create log content.
            var attachmentLogString = "Log:\n" + log;

            // Here the budget is measured on the raw log, so the five-character label is not
            // counted.
            var charsExceeded = GetTotalCharactersAvailable(log.Length, attachmentHeaderString.Length, attachmentDescriptionLogString.Length);

            attachmentLogString = attachmentLogString.Substring(charsExceeded, (attachmentLogString.Length - charsExceeded));

            var attachmentString = attachmentHeaderString + attachmentDescriptionLogString + attachmentLogString;

            var attachmentTempFilename = $"{platform}_{Logger.String(date)}_{Guid.NewGuid().ToString()}.log";

            return new Tuple<string, string, string>(attachmentTempFilename, attachmentHeaderString, attachmentString);
        }
        #endregion

        #region Logger

        public void LogEvent(AnalyticsLogLevel level, string message)
        {
            try
            {
                if (_appState == null)
                {
                    _appState = RENNONORLocator.Instance.Resolve<IAppState>();
                }

                // Sends only when level is at or above the app log level, and never on test cloud
                // or an emulator.
                if (_appState.AppLogLevel <= level && !IsOnTestCloud() && !IsEmulatorOrSimulator())
                {
                    var dict = new Dictionary<string, string>
                    {
                        { "InstallId", _appState.GetInstallId().ToString() }
                    };

                    Microsoft.AppCenter.Analytics.Analytics.TrackEvent($"{level}: {message}", dict);
                }
            }
            catch (InvalidOperationException e)
            {
                // Only InvalidOperationException is caught and written to the local log; any other
                // exception reaches the caller.
                Logger.E($"LogEvent() Exception: {e.Message}");
            }
        }

        /// <summary>
        /// The caller's dictionary is changed in place: InstallId is added when it is absent, and
        /// an existing value is kept.
        /// </summary>
        public void LogEvent(AnalyticsLogLevel level, string message, Dictionary<string, string> dict)
        {
            try
            {
                if (_appState == null)
                {
                    _appState = RENNONORLocator.Instance.Resolve<IAppState>();
                }

                if (_appState.AppLogLevel <= level && !IsOnTestCloud() && !IsEmulatorOrSimulator())
                {
                    if (!dict.ContainsKey("InstallId"))
                    {
                        dict.Add("InstallId", _appState.GetInstallId().ToString());
                    }
                    // The lock covers only the TrackEvent call; the ContainsKey and Add above run
                    // outside it.
                    lock (dict)
                    {
                        Microsoft.AppCenter.Analytics.Analytics.TrackEvent($"{level}: {message}", dict);
                    }
                }
            }
            catch (InvalidOperationException e)
            {
                Logger.E($"LogEvent() caught exception: {e.Message}");
            }
        }

        /// <summary>
        /// Returns early until the logger is initialized, because the attachment callback reads the
        /// logger's backup file. Each call adds one more SentErrorReport subscription.
        /// </summary>
        public void AddCrashesCallBack()
        {
            if (!Logger.Instance.Initialized)
            {
                return;
            }

            if (_analyticsCrashes == null)
            {
                _analyticsCrashes = RENNONORLocator.Instance.Resolve<IAppCenterCrashes>();
            }

            if (_analyticsCrashes == null) { return; }

            _analyticsCrashes.AddSentErrorReportCallback();
            _analyticsCrashes.GetErrorAttachments();
        }

        /// <summary>
        /// Shows the native prompt; the callback receives the user's comment and submits it with
        /// the captured description. The returned bool is the dialog's result.
        /// </summary>
        public async Task<bool> AskSendLog(string description = "")
        {
            if (_dialogManager == null)
            {
                _dialogManager = RENNONORLocator.Instance.Resolve<INativeDialog>();
            }

            return await _dialogManager.SendLog(
                "Send Diagnostics",
                "Would you like to send diagnostic information to Northwind Audio?",
                "Send",
                "No",
                comment =>
                {
                    SubmitCondensedLog(comment, description);
                });
        }

        /// <summary>
        /// Submits right away without asking the user.
        /// </summary>
        public void SendLog(string comment = "", string description = "")
        {
            SubmitCondensedLog(comment, description);
        }
        #endregion

    }
}
