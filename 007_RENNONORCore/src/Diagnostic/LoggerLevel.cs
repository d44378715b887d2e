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

		// The level a logger has before one is set (its enum default).
		Default = TRACE
	}
}
