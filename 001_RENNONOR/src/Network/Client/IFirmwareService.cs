/*
 * Fetches firmware records for a numeric product ID asynchronously, either as a list or as one
 * caller-typed result.
 */
using System.Threading.Tasks;
using System.Collections.Generic;

namespace RENNONOR.Network.Client
{
    public interface IFirmwareService
    {
        Task<IEnumerable<TResult>> GetFirmwaresAsync<TResult>(int productID);

        Task<TResult> GetFirmwareAsync<TResult>(int productID);
    }
}
