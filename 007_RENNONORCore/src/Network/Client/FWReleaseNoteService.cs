/*
 * Fetches firmware release notes for a numeric product ID: UrlForProduct puts the ID into the
 * FirmwareReleaseNote query, and both public methods send that same URL through
 * IHttpClientService. They differ only in whether the response is read as one TResult or as a
 * sequence, and only the single-item path logs the URL.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RENNONOR.Core.Network.Client
{
    public class FWReleaseNoteService : IFWReleaseNoteService
    {
        public readonly IHttpClientService _requestService;

        public FWReleaseNoteService(IHttpClientService requestService)
        {
            _requestService = requestService;
        }

        string UrlForProduct(int productID)
        {
            var builder = new UriBuilder(Constants.BASE_API_ENDPOINT_URI + $"/FirmwareReleaseNote?productId=" + productID.ToString());
            return builder.ToString();
        }

        public async Task<TResult> GetFirmwareReleaseNoteAsync<TResult>(int productID)
        {
            var uri = UrlForProduct(productID);
            Logger.D("Firmware release notes url: " + uri);
            return await _requestService.GetAsync<TResult>(uri);
        }

        public async Task<IEnumerable<TResult>> GetFirmwaresReleaseNoteAsync<TResult>(int productID)
        {
            var uri = UrlForProduct(productID);
            return await _requestService.GetAsync<IEnumerable<TResult>>(uri);
        }
    }
}
