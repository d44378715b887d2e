/*
 * Fetches app versions for a platform string asynchronously, either as a list or as one result of
 * a caller-chosen type.
 */
using System.Threading.Tasks;
using System.Collections.Generic;

namespace RENNONOR.Network.Client
{
    public interface IAppVersionService
    {
        Task<IEnumerable<TResult>> GetAppVersionsAsync<TResult>(string platform);

        Task<TResult> GetAppVersionAsync<TResult>(string platform);
    }
}
