/*
 * Declares app logging on top of crash reporting: leveled events with optional string properties,
 * a check for a crash in the last session, asking for and sending logs, and building the
 * three-string tuples that IAppCenterCrashes.TrackError takes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RENNONOR.Core.Analytics
{
	public interface IAppCenterLogging
	{
		void LogEvent(AnalyticsLogLevel level, string message);
	
		void LogEvent(AnalyticsLogLevel level, string message, Dictionary<string, string> dict);

		Task<bool> HasAppCrashedInLastSessionAsync();

		Task<bool> AskSendLog(string description = "");

		void SendLog(string comment = "", string description = "");

		void AddCrashesCallBack();

		Tuple<string, string, string> GetLogFileStructure(string comment, string description);

		Tuple<string, string, string> GetLogFileStructureFromString(string log, string description);
	}
}
