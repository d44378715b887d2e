/*
 * Connection states stored as ushort: DETACHED is 0, and the rest count up to CONNECTED at 4.
 */
namespace RENNONOR.Platform
{
    public enum CONNECTION_STATE : ushort
    {
        DETACHED = 0,
        DISCONNECTING,
        DISCONNECTED,
        CONNECTING,
        CONNECTED
    };
}
