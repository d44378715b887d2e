/*
 * Typed HTTP GET, POST and PUT calls with an optional token that defaults to empty; the
 * single-type overloads send and return the same type, while the two-type overloads let the
 * request and result types differ.
 */
using System.Threading.Tasks;

namespace RENNONOR.Core.Network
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
