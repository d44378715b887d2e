// Stand-in for the unserved Microsoft.AppCenter packages (Microsoft.AppCenter, .Analytics, .Crashes).
// Only the members that RENNONOR calls. Nothing leaves the machine: tracked events and error
// reports are written to a local log file (APPCENTER_LOG, else appcenter.log in the temp folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        static readonly object _lock = new object();
        static readonly Guid _installId = Guid.NewGuid();

        public static void Start(string appSecret, params Type[] services)
        {
            Write($"AppCenter started with {string.Join(", ", services.Select(s => s.Name))}");
        }

        public static Task<Guid?> GetInstallIdAsync() => Task.FromResult<Guid?>(_installId);

        internal static string LogFilename =>
            Environment.GetEnvironmentVariable("APPCENTER_LOG") ?? Path.Combine(Path.GetTempPath(), "appcenter.log");

        internal static void Write(string line)
        {
            lock (_lock)
                File.AppendAllText(LogFilename, $"{DateTime.Now:O} {line}{Environment.NewLine}");
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static Task<bool> IsEnabledAsync() => Task.FromResult(true);

        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            var props = properties == null ? "" : string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}"));
            AppCenter.Write($"Event: {name} {props}");
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class ErrorAttachmentLog
    {
        public string FileName { get; private set; }

        public string Text { get; private set; }

        public static ErrorAttachmentLog AttachmentWithText(string text, string fileName)
        {
            return new ErrorAttachmentLog { Text = text, FileName = fileName };
        }
    }

    public class ErrorReport
    {
        public string Id { get; } = Guid.NewGuid().ToString();

        public Exception Exception { get; internal set; }

        public DateTimeOffset AppErrorTime { get; } = DateTimeOffset.Now;
    }

    public class SentErrorReportEventArgs : EventArgs
    {
        public ErrorReport Report { get; internal set; }
    }

    public delegate bool ShouldProcessErrorReportCallback(ErrorReport report);

    public delegate IEnumerable<ErrorAttachmentLog> GetErrorAttachmentsCallback(ErrorReport report);

    public static class Crashes
    {
        static bool _enabled = true;

        public static ShouldProcessErrorReportCallback ShouldProcessErrorReport { get; set; }

        public static GetErrorAttachmentsCallback GetErrorAttachments { get; set; }

        public static event EventHandler<SentErrorReportEventArgs> SentErrorReport;

        public static Task<bool> HasCrashedInLastSessionAsync() => Task.FromResult(false);

        public static Task<bool> IsEnabledAsync() => Task.FromResult(_enabled);

        public static Task SetEnabledAsync(bool enabled)
        {
            _enabled = enabled;
            return Task.CompletedTask;
        }

        /// <summary>Writes the report and its attachments to the local log, then raises SentErrorReport.</summary>
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null, params ErrorAttachmentLog[] attachments)
        {
            if (!_enabled)
                return;
            var report = new ErrorReport { Exception = exception };
            if (ShouldProcessErrorReport != null && !ShouldProcessErrorReport(report))
                return;
            var all = (attachments ?? new ErrorAttachmentLog[0]).Concat(GetErrorAttachments?.Invoke(report) ?? Enumerable.Empty<ErrorAttachmentLog>());
            var props = properties == null ? "" : string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}"));
            AppCenter.Write($"Error {report.Id}: {exception?.GetType().Name}: {exception?.Message} {props}");
            foreach (var attachment in all.Where(a => a != null))
                AppCenter.Write($"Attachment {attachment.FileName}:{Environment.NewLine}{attachment.Text}");
            SentErrorReport?.Invoke(null, new SentErrorReportEventArgs { Report = report });
        }
    }
}
