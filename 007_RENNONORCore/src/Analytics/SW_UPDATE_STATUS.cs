namespace RENNONOR.Core.Analytics
{
	/// <summary>
	/// Values mirror the first four of FW_UPDATE_STATUS; keep existing values fixed.
	/// </summary>
	public enum SW_UPDATE_STATUS
	{
		SW_START = 0,
		SW_FAILED = 1,
		SW_SUCCESSFULLY_COMPLETED = 2,
		SW_INTERNET_CONNECTION_FAILED = 3,
		// The desktop's names for the same steps.
		SW_UPDATE_STARTED = SW_START,
		FAILED = SW_FAILED,
		SUCCESSFUL = SW_SUCCESSFULLY_COMPLETED,
		INTERNET_ERROR = SW_INTERNET_CONNECTION_FAILED
	}
}
