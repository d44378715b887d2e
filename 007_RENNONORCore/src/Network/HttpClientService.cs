using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace RENNONOR.Core.Network
{
    /// <summary>
    /// JSON over HTTP. Request bodies are serialized and replies deserialized with Json.NET; a
    /// reply with a non-success status throws HttpRequestException. A non-empty token is sent as
    /// a bearer Authorization header.
    /// </summary>
    public class HttpClientService : IHttpClientService
    {
        // One client for the whole app, so sockets are reused across requests.
        private static readonly HttpClient _httpClient = new HttpClient();

        public async Task<TResult> GetAsync<TResult>(string uri, string token = "")
        {
            using (var request = CreateRequest(HttpMethod.Get, uri, token))
            {
                return await SendAsync<TResult>(request);
            }
        }

        public Task<TResult> PostAsync<TResult>(string uri, TResult data, string token = "")
        {
            return PostAsync<TResult, TResult>(uri, data, token);
        }

        public async Task<TResult> PostAsync<TRequest, TResult>(string uri, TRequest data, string token = "")
        {
            using (var request = CreateRequest(HttpMethod.Post, uri, token, data))
            {
                return await SendAsync<TResult>(request);
            }
        }

        public Task<TResult> PutAsync<TResult>(string uri, TResult data, string token = "")
        {
            return PutAsync<TResult, TResult>(uri, data, token);
        }

        public async Task<TResult> PutAsync<TRequest, TResult>(string uri, TRequest data, string token = "")
        {
            using (var request = CreateRequest(HttpMethod.Put, uri, token, data))
            {
                return await SendAsync<TResult>(request);
            }
        }

        private static HttpRequestMessage CreateRequest(HttpMethod method, string uri, string token)
        {
            var request = new HttpRequestMessage(method, uri);
            request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
            return request;
        }

        private static HttpRequestMessage CreateRequest<TRequest>(HttpMethod method, string uri, string token, TRequest data)
        {
            var request = CreateRequest(method, uri, token);
            var json = JsonConvert.SerializeObject(data);
            request.Content = new StringContent(json, Encoding.UTF8, "application/json");
            return request;
        }

        private static async Task<TResult> SendAsync<TResult>(HttpRequestMessage request)
        {
            using (var response = await _httpClient.SendAsync(request).ConfigureAwait(false))
            {
                var content = response.Content != null ? await response.Content.ReadAsStringAsync().ConfigureAwait(false) : null;

                if (!response.IsSuccessStatusCode)
                {
                    throw new HttpRequestException($"{request.Method} {request.RequestUri} returned {(int)response.StatusCode} {response.ReasonPhrase}: {content}");
                }

                // An empty body (e.g. 204 No Content) gives the type's default value.
                if (string.IsNullOrEmpty(content))
                {
                    return default(TResult);
                }

                return JsonConvert.DeserializeObject<TResult>(content);
            }
        }
    }
}
