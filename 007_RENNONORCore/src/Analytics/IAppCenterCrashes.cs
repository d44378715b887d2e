/*
 * Declares crash reporting controls: enabling crash reporting, a check for a crash in the last
 * session, error tracking from a three-string log tuple, and callback setup.
 */
using System;
using System.Threading.Tasks;

namespace RENNONOR.Core.Analytics
{
	public interface IAppCenterCrashes
	{
		Task<bool> HasAppCrashedInLastSessionAsync();

		void EnableCrashes(bool isEnable);

		void TrackError(Tuple<string, string, string> logStructure);

		void GetErrorAttachments();

		void AddSentErrorReportCallback();
	}
}
