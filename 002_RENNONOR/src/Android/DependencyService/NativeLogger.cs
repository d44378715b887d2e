/*
 * Writes logger messages to the Android log under a fixed tag, after dropping any message below
 * the given minimum level.
 */
using Android.Util;
using RENNONOR.Diagnostic;
using RENNONOR.Utilities;

namespace RENNONOR.Android.DependencyService
{
	public class NativeLogger : INativeLogger
	{
		public void LogToNativeOutput (LoggerLevel logLevel, LoggerMessage message)
		{
			// Levels are compared as enum values, so a message passes when its level is not below
			// logLevel.
			if (message.Level < logLevel)
				return;
			
			var strESTTimestamp = Utilities.Utilities.String(message.Timestamp);
			var strVerbosity = Logger.String(message.Level);
			string finalMessage = null;

			finalMessage = string.Format("{0} <{1}> {2}\n", strESTTimestamp, strVerbosity, message.Message);
			const string androidTag = "RENNONOR";

			// Each level maps to the matching Log method, with FATAL going to Log.Wtf; a level
			// outside these six cases is not written.
			switch (message.Level) {
			case LoggerLevel.VERBOSE:
				Log.Verbose (androidTag, finalMessage);
				break;
			case LoggerLevel.DEBUG:
				Log.Debug(androidTag, finalMessage);
				break;
			case LoggerLevel.INFORM:
				Log.Info(androidTag, finalMessage);
				break;
			case LoggerLevel.WARNING:
				Log.Warn(androidTag, finalMessage);
				break;
			case LoggerLevel.ERROR:
				Log.Error(androidTag, finalMessage);
				break;
			case LoggerLevel.FATAL:
				Log.Wtf(androidTag, finalMessage);
				break;
			}
		}
	}
}
