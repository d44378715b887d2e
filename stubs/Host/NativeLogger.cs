// Stand-in for the host's INativeLogger (logcat on Android, Trace on Windows): each message at or above
// the logger's level goes to the host's log (FormsHost.Log, standard error by default), one line each,
// timestamp (UTC, as 009 writes it) and severity first.
using RENNONOR.Core;
using RENNONOR.Core.Diagnostic;

namespace RENNONOR.Host.Platform
{
    public sealed class NativeLogger : INativeLogger
    {
        public void LogToNativeOutput(LoggerLevel logLevel, LoggerMessage message)
        {
            if (message.Level >= logLevel)
                FormsHost.Log.WriteLine($"{message.Timestamp.ToUniversalTime():yyyy-MM-dd HH:mm:ss.fff} UTC <{Logger.String(message.Level)}> {message.Message}");
        }
    }
}
