namespace RENNONOR.Core.Diagnostic
{
	// Note: Must match native
	public enum LoggerLevel
	{
		/// <summary>
		/// Values are implicit from 0 and must stay in this order to match native.
		/// </summary>
		TRACE,
		DEBUG,
		INFO,
		WARN,
		ERROR,
		CRITICAL,
		OFF,

		/// <summary>
		/// The level of an app that never stored one; the older app's state file started at INFO.
		/// </summary>
		Default = INFO
	}
}
