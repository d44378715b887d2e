/*
 * Connection states backed by ushort with explicit values 0 to 13, so reordering the members
 * leaves every number unchanged.
 */
namespace RENNONOR.Core.Platform
{
	// Note: Must match native
	public enum CONNECTION_STATE : ushort
	{
		DETACHED = 0,
		DISCONNECTED = 1,
		DISCONNECTING = 2,
		CONNECTING = 3,
		CONNECTED = 4,
		NOT_CONNECTED = 5,
		UNCONNECTABLE = 6,
		NOT_AVAILABLE = 7,
		CONNECTED_NOT_SERVICED = 8,
		PENDING = 9,
		READY = 10,
		DISCOVERING = 11,
		BONDING = 12,
		FAILED = 13,
	};
}
