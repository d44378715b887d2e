namespace RENNONOR.Core.Analytics
{
	/// <summary>
	/// Numeric values may be sent with analytics events, so keep existing values fixed and append
	/// new statuses at the end.
	/// </summary>
	public enum FW_UPDATE_STATUS
	{
		FW_START = 0,
		FW_FAILED = 1,
		FW_SUCCESSFULLY_COMPLETED = 2,
		FW_INTERNET_CONNECTION_FAILED = 3,
		FW_RECONNECTION_PRODUCT = 4,
		FW_BOOTING_HEADSET = 5,

		// The mobile app's names for the states of its update screen.
		IN_PROGRESS = FW_START,
		FAIL = FW_FAILED,
		COMPLETE = FW_SUCCESSFULLY_COMPLETED,
		NETWORK_FAILURE = FW_INTERNET_CONNECTION_FAILED,
		RECONNECTING = FW_RECONNECTION_PRODUCT
	}
}
