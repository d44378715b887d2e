/*
 * Fetches application release notes for a platform name: the name becomes the platform query value
 * of the ApplicationReleaseNotes URL, the URL is logged, and the response is read as TResult
 * through IHttpClientService.
 */
using System;
using System.Threading.Tasks;

namespace RENNONOR.Core.Network.Client
{
    public class SWReleaseNoteService : ISWReleaseNoteService
    {
        private readonly IHttpClientService _requestService;

        public SWReleaseNoteService(IHttpClientService requestService)
        {
            _requestService = requestService;
        }

        public async Task<TResult> GetSWReleaseNoteAsync<TResult>(string platform)
        {
            var uri = UrlForReleaseNotes(platform);
            Logger.D("Software release notes url: " + uri);
            return await _requestService.GetAsync<TResult>(uri);
        }

        private string UrlForReleaseNotes(string platform)
        {
            var builder = new UriBuilder(Constants.BASE_API_ENDPOINT_URI + $"/ApplicationReleaseNotes?platform={platform}");
            return builder.ToString();
        }
    }
}
