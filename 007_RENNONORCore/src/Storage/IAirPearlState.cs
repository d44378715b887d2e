namespace RENNONOR.Core.Storage
{
    /// <summary>
    /// Follows the same nullable convention as the other per-product connection counters: null
    /// means no stored value or a failed operation.
    /// </summary>
    public interface IAirPearlState
    {
        /// <summary>
        /// Stores the number of times the ap has successfully connected.
        /// </summary>
        bool? StoreSuccessAirPearlConnections(int connections);

        /// <summary>
        /// Gets the number of times the ap has successfully connected.
        /// </summary>
        int? GetSuccessAirPearlConnections();

        /// <summary>
        /// Stores the number of times the ap has unsuccessfully connected.
        /// </summary>
        bool? StoreUnSuccessAirPearlConnections(int unsuccess);

        /// <summary>
        /// Gets the number of times the ap has unsuccessfully connected.
        /// </summary>
        int? GetUnSuccessAirPearlConnections();
    }
}
