namespace RENNONOR.Core.Storage
{
    /// <summary>
    /// Every method returns a nullable result. Store gives null or false when the write fails, and
    /// Get gives null when nothing is stored.
    /// </summary>
    public interface IAirChattyState
    {
        /// <summary>
        /// Stores the number of times the ac has successfully connected.
        /// </summary>
        /// <param name="connections">connections count</param>
        bool? StoreSuccessAirChattyConnections(int connections);

        /// <summary>
        /// Gets the number of times the ac has successfully connected.
        /// </summary>
        /// <returns>connections count</returns>
        int? GetSuccessAirChattyConnections();

        /// <summary>
        /// Stores the number of times the ac has unsuccessfully connected.
        /// </summary>
        /// <param name="connections">connections count</param>
        bool? StoreUnSuccessAirChattyConnections(int unsuccess);

        /// <summary>
        /// Gets the number of times the ac has unsuccessfully connected.
        /// </summary>
        /// <returns>connections count</returns>
        int? GetUnSuccessAirChattyConnections();
    }
}
