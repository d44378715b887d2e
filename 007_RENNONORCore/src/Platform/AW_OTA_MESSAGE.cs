namespace RENNONOR.Core.Platform
{
	// Note: Must match native
	public enum AW_OTA_MESSAGE
	{
		/// <summary>
		/// Must keep value 1 to match native.
		/// </summary>
		FORCED_DISCONNECT = 1
	}
}
