/*
 * Writes a log message to the System.Diagnostics trace output when its level is at or above the
 * given threshold. The line holds a UTC timestamp with milliseconds, the level in angle brackets,
 * and then the message text.
 */
using System;
using RENNONOR.Core;
using RENNONOR.Core.Diagnostic;
using System.Diagnostics;

namespace RENNONOR.Platform.WinRT.DependencyService.Platform {
	public abstract class NativeLogger : INativeLogger {
        public void LogToNativeOutput(LoggerLevel logLevel, LoggerMessage message) {
            if(message.Level >= logLevel) {
                Trace.WriteLine(message.Timestamp.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss.fff UTC") + " <" + Logger.String(message.Level) + "> " + message.Message);
            }
        }
    }
}
