namespace RENNONOR.Core.Storage
{
    /// <summary>
    /// Halo X and Halo P keep separate success and failure counters. Each Store overwrites the
    /// stored count, so callers read, increment and store it.
    /// </summary>
    public interface IHaloState
    {
        /// <summary>
        /// Stores the number of times the Halo X has successfully connected.
        /// </summary>
        /// <param name="connections">connections count</param>
        bool? StoreSuccessHaloXConnections(int connections);

        /// <summary>
        /// Gets the number of times the Halo X has successfully connected.
        /// </summary>
        /// <returns>connections count</returns>
        int? GetSuccessHaloXConnections();

        /// <summary>
        /// Stores the number of times the Halo X has unsuccessfully connected.
        /// </summary>
        /// <param name="connections">connections count</param>
        bool? StoreUnSuccessHaloXConnections(int unsuccess);

        /// <summary>
        /// Gets the number of times the Halo X has unsuccessfully connected.
        /// </summary>
        /// <returns>connections count</returns>
        int? GetUnSuccessHaloXConnections();

        /// <summary>
        /// Stores the number of times the Halo P has successfully connected.
        /// </summary>
        /// <param name="connections">connections count</param>
        bool? StoreSuccessHaloPConnections(int connections);

        /// <summary>
        /// Gets the number of times the Halo P has successfully connected.
        /// </summary>
        /// <returns>connections count</returns>
        int? GetSuccessHaloPConnections();

        /// <summary>
        /// Stores the number of times the Halo P has unsuccessfully connected.
        /// </summary>
        /// <param name="connections">connections count</param>
        bool? StoreUnSuccessHaloPConnections(int unsuccess);

        /// <summary>
        /// Gets the number of times the Halo P has unsuccessfully connected.
        /// </summary>
        /// <returns>connections count</returns>
        int? GetUnSuccessHaloPConnections();
    }
}
