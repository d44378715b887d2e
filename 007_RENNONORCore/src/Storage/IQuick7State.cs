namespace RENNONOR.Core.Storage
{
    /// <summary>
    /// The Quick 7 MXP and MPP variants each keep their own success and failure counters with the
    /// same nullable convention.
    /// </summary>
    public interface IQuick7State
    {
        /// <summary>
        /// Stores the number of times the Quick 7 MXP has successfully connected.
        /// </summary>
        /// <param name="connections">connections count</param>
        bool? StoreSuccessQuick7MXPConnections(int connections);

        /// <summary>
        /// Gets the number of times the Quick 7 MXP has successfully connected.
        /// </summary>
        /// <returns>connections count</returns>
        int? GetSuccessQuick7MXPConnections();

        /// <summary>
        /// Stores the number of times the Quick 7 MXP has unsuccessfully connected.
        /// </summary>
        /// <param name="connections">connections count</param>
        bool? StoreUnSuccessQuick7MXPConnections(int unsuccess);

        /// <summary>
        /// Gets the number of times the Quick 7 MXP has unsuccessfully connected.
        /// </summary>
        /// <returns>connections count</returns>
        int? GetUnSuccessQuick7MXPConnections();

        /// <summary>
        /// Stores the number of times the Quick 7 MPP has successfully connected.
        /// </summary>
        /// <param name="connections">connections count</param>
        bool? StoreSuccessQuick7MPPConnections(int connections);

        /// <summary>
        /// Gets the number of times the Quick 7 MPP has successfully connected.
        /// </summary>
        /// <returns>connections count</returns>
        int? GetSuccessQuick7MPPConnections();

        /// <summary>
        /// Stores the number of times the Quick 7 MPP has unsuccessfully connected.
        /// </summary>
        /// <param name="connections">connections count</param>
        bool? StoreUnSuccessQuick7MPPConnections(int unsuccess);

        /// <summary>
        /// Gets the number of times the Quick 7 MPP has unsuccessfully connected.
        /// </summary>
        /// <returns>connections count</returns>
        int? GetUnSuccessQuick7MPPConnections();
    }
}
