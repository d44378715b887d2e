/*
 * Wraps the App Center Crashes static API for the rest of the app. It reports whether the previous
 * session crashed and switches crash reporting on or off. It installs a callback that attaches the
 * persisted backup log to crash reports, and it sends handled errors that carry a log attachment.
 * After App Center confirms a report was sent, the handler passes the backup and current log files
 * to the logger.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Analytics.AppCenterLogs
{
    public class AppCenterCrashes : IAppCenterCrashes
    {

        public AppCenterCrashes()
        {
        }

        public async Task<bool> HasAppCrashedInLastSessionAsync()
        {
            return await Crashes.HasCrashedInLastSessionAsync();
        }

        /// <summary>
        /// Being async void, this returns to the caller before SetEnabledAsync completes, so the
        /// ShouldProcessErrorReport handler is assigned afterwards; the handler returns the
        /// captured flag, so every report is processed when enabled and skipped when disabled.
        /// </summary>
        public async void EnableCrashes(bool isEnable)
        {
            await Crashes.SetEnabledAsync(isEnable);

            Crashes.ShouldProcessErrorReport = (report) =>
            {
                return isEnable;
            };
        }

        public void GetErrorAttachments()
        {
            // The delegate runs when App Center gathers attachments for a crash report; it reads
            // the backup log file rather than the in-memory buffer, and the header string it
            // builds is discarded.
            Crashes.GetErrorAttachments = (report) =>
            {
                IAppCenterLogging appCenterLogging = RENNONORLocator.Instance.Resolve<IAppCenterLogging>();
                var log = Logger.GetPersistantLog(Logger.Instance.OutBackupFilename);

                var (attachmentTempFilename, attachmentHeaderString, attachmentString) = appCenterLogging.GetLogFileStructureFromString(log, "Exception log");

                return new[]
                {
                    ErrorAttachmentLog.AttachmentWithText(attachmentString, attachmentTempFilename)
                };
            };
        }

        public void AddSentErrorReportCallback()
        {
           Crashes.SentErrorReport += Crashes_SentErrorReport;
        }

        public void TrackError(Tuple<string, string, string> logStructure)
        {
            var (attachmentTempFilename, attachmentHeaderString, attachmentString) = logStructure;
            // The call is not awaited, so enabling may still be in progress when TrackError below
            // runs.
            EnableCrashes(true);
            var attachments = new[]{ ErrorAttachmentLog.AttachmentWithText(attachmentString, attachmentTempFilename)};
            var properties = new Dictionary<string, string>
            {
                {"Header", attachmentHeaderString }
            };

            // The exception is constructed but never thrown; App Center records it as a handled
            // error, with the header as the Header property and the log as its attachment.
            Crashes.TrackError(new HotLogException("Get'r hot logs!"), properties, attachments);         
        }






        /// <summary>
        /// The is was the handshake the app initiated to the server and, vice versa, the app received from the server upon successful sending the crash report
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Crashes_SentErrorReport(object sender, SentErrorReportEventArgs e)
        {
            // Runs only after a report has been sent, so the backup file read by
            // GetErrorAttachments is handed to ReplacePersistantLog only at that point.
            Logger.ReplacePersistantLog(Logger.Instance.OutBackupFilename, Logger.Instance.OutFilename);
        }
    }
}
