/*
 * Async HTTP GET, POST and PUT returning a typed result; each takes an optional token that
 * defaults to empty, and POST and PUT have overloads with a separate request type.
 */
using System.Threading.Tasks;

namespace RENNONOR.Network
{
    public interface IHttpClientService
    {
        Task<TResult> GetAsync<TResult>(string uri, string token = "");

        Task<TResult> PostAsync<TResult>(string uri, TResult data, string token = "");

        Task<TResult> PostAsync<TRequest, TResult>(string uri, TRequest data, string token = "");

        Task<TResult> PutAsync<TResult>(string uri, TResult data, string token = "");

        Task<TResult> PutAsync<TRequest, TResult>(string uri, TRequest data, string token = "");
    }
}
