/*
 * Stores and reads success and failure connection counts; every result is nullable, so callers
 * must handle null.
 */
namespace RENNONOR.Core.Storage
{
    public interface ISynBudsState
    {
        bool? StoreSuccessSynBudsConnections(int connections);
        int? GetSuccessSynBudsConnections();

        bool? StoreUnSuccessSynBudsConnections(int unsuccess);
        int? GetUnSuccessSynBudsConnections();
    }
}
