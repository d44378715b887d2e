namespace RENNONOR.Core.Storage
{
    /// <summary>
    /// The S700 PC (P) and Xbox (X) variants keep separate success and failure counters. Each Store
    /// overwrites the stored value.
    /// </summary>
    public interface IS700V1State
    {
        /// <summary>
        /// Stores the number of times the S700 PC has successfully connected.
        /// </summary>
        /// <param name="connections">connections count</param>
        bool? StoreSuccessS700V1PConnections(int connections);

        /// <summary>
        /// Gets the number of times the S700 PC has successfully connected.
        /// </summary>
        /// <returns>connections count</returns>
        int? GetSuccessS700V1PConnections();

        /// <summary>
        /// Stores the number of times the S700 Xbox has successfully connected.
        /// </summary>
        /// <param name="connections">connections count</param>
        bool? StoreSuccessS700V1XConnections(int connections);

        /// <summary>
        /// Gets the number of times the S700 Xbox has successfully connected.
        /// </summary>
        /// <returns>connections count</returns>
        int? GetSuccessS700V1XConnections();

        /// <summary>
        /// Stores the number of times the S700 PC has unsuccessfully connected.
        /// </summary>
        /// <param name="connections">connections count</param>
        bool? StoreUnSuccessS700V1PConnections(int unsuccess);

        /// <summary>
        /// Gets the number of times the S700 PC has unsuccessfully connected.
        /// </summary>
        /// <returns>connections count</returns>
        int? GetUnSuccessS700V1PConnections();

        /// <summary>
        /// Stores the number of times the S700 Xbox has unsuccessfully connected.
        /// </summary>
        /// <param name="connections">connections count</param>
        bool? StoreUnSuccessS700V1XConnections(int unsuccess);

        /// <summary>
        /// Gets the number of times the S700 Xbox has unsuccessfully connected.
        /// </summary>
        /// <returns>connections count</returns>
        int? GetUnSuccessS700V1XConnections();
    }
}
