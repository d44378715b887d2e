/*
 * Severity scale for analytics logs, ordered from Verbose at 0 up to None at 6.
 */
namespace RENNONOR.Core.Analytics
{
	public enum AnalyticsLogLevel
	{
		Verbose = 0,
		Debug = 1,
		Info = 2,
		Warn = 3,
		Error = 4,
		Fatal = 5,
		None = 6
	}
}
