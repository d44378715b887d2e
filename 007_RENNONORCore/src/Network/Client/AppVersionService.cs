/*
 * Builds API URLs from Constants.BASE_API_ENDPOINT_URI plus a platform query value and fetches
 * them through the injected IHttpClientService, deserializing into whatever type the caller names.
 * The AppVersion URL feeds the single-item and list methods, while the ApplicationVersion URL
 * feeds GetAppSoftwareVersionAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RENNONOR.Core.Network.Client
{
    public class AppVersionService : IAppVersionService
    {
        public readonly IHttpClientService _requestService;

        public AppVersionService(IHttpClientService requestService)
        {
            _requestService = requestService;
        }


        string UrlForPlatform(string platform)
        {
            var builder = new UriBuilder(Constants.BASE_API_ENDPOINT_URI + $"/AppVersion?platform=" + platform);
            return builder.ToString();
        }

        string UrlForPlatformVersion(string platform = "Windows")
        {
            var builder = new UriBuilder(Constants.BASE_API_ENDPOINT_URI + $"ApplicationVersion?platform={platform}");
            return builder.ToString();
        }

        public async Task<TResult> GetAppVersionAsync<TResult>(string platform)
        {
            var uri = UrlForPlatform(platform);
            Logger.D(" url: " + uri);
            return await _requestService.GetAsync<TResult>(uri);
        }

        /// <summary>
        /// Uses the same URL as GetAppVersionAsync; only the deserialization target differs, a
        /// sequence of TResult instead of one.
        /// </summary>
        public async Task<IEnumerable<TResult>> GetAppVersionsAsync<TResult>(string platform)
        {
            var uri = UrlForPlatform(platform);
            Logger.D(" url: " + uri);
            return await _requestService.GetAsync<IEnumerable<TResult>>(uri);
        }

        public async Task<TResult> GetAppSoftwareVersionAsync<TResult>(string platform)
        {
            var uri = UrlForPlatformVersion(platform);
            Logger.D(" url: " + uri);
            return await _requestService.GetAsync<TResult>(uri);
        }
    }
}
