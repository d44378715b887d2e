namespace RENNONOR.Core.Platform
{
	// Note: Must match native
	public enum CONNECTION_STATE : ushort
	{
		/// <summary>
		/// Stored as ushort to match the native layout; values must not change.
		/// </summary>
		DETACHED = 0,
		DISCONNECTED = 1,
		DISCONNECTING = 2,
		CONNECTING = 3,
		CONNECTED = 4,
	};
}
