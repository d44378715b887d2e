/*
 * Writes core logger messages to Android logcat under the tag RENNONOR, as the timestamp, the
 * severity in angle brackets and the message text, ending with a newline.
 */
using System;
using Android.Util;
using RENNONOR.Core;
using RENNONOR.Core.Diagnostic;

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.Platform.Android.DependencyService.NativeLogger))]
namespace RENNONOR.Platform.Android.DependencyService
{
	public class NativeLogger : INativeLogger
	{
        public void LogToNativeOutput(LoggerLevel logLevel, LoggerMessage message)
        {
			// Messages whose level compares below logLevel are dropped before any formatting is
			// done.
			if (message.Level >= logLevel)
			{
				var timestamp = RENNONOR.Core.Utilities.Utilities.String(message.Timestamp);
				var severity = RENNONOR.Core.Logger.String(message.Level);
				var outputString = $"{timestamp} <{severity}> {message.Message}\n";
				var tag = "RENNONOR";

				// Each level goes to the matching logcat priority, with CRITICAL sent to Log.Wtf;
				// a level outside these six cases is not written.
				switch (message.Level)
				{
					case LoggerLevel.TRACE: Log.Verbose(tag, outputString); break;
					case LoggerLevel.DEBUG: Log.Debug(tag, outputString); break;
					case LoggerLevel.INFO: Log.Info(tag, outputString); break;
					case LoggerLevel.WARN: Log.Warn(tag, outputString); break;
					case LoggerLevel.ERROR: Log.Error(tag, outputString); break;
					case LoggerLevel.CRITICAL: Log.Wtf(tag, outputString); break;
				}
			}
		}
    }
}
