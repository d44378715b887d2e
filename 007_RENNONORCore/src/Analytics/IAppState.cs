/*
 * Holds the app's log level, an async Init and an install Guid.
 */
using System;
using System.Threading.Tasks;

namespace RENNONOR.Core.Analytics
{
	public interface IAppState
	{
		AnalyticsLogLevel AppLogLevel { get; set; }

		Task Init();

		Guid GetInstallId();
	}
}
