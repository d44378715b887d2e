/*
 * Fetches firmware version data for a numeric product ID through IHttpClientService, reading the
 * response as one TResult or as a sequence from the same URL.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RENNONOR.Core.Network.Client
{
    public class FirmwareService : IFirmwareService
    {
        public readonly IHttpClientService _requestService;

        public FirmwareService(IHttpClientService requestService)
        {
            _requestService = requestService;
        }

        string UrlForProduct(int productID)
        {
            var builder = new UriBuilder(Constants.BASE_API_ENDPOINT_URI + "FirmwareVersion?id=" + productID.ToString());
            var str = builder.ToString();
            // Each URL build is logged at info level together with the current GlobalState run
            // mode, so both public methods log every request they make.
            Logger.Info($"{GlobalState.Instance.RunMode} FirmwareVersion url: {str}");
            return str;
        }

        public async Task<TResult> GetFirmwareAsync<TResult>(int productID)
        {
            var uri = UrlForProduct(productID);
            return await _requestService.GetAsync<TResult>(uri);
        }

        public async Task<IEnumerable<TResult>> GetFirmwaresAsync<TResult>(int productID)
        {
            var uri = UrlForProduct(productID);
            return await _requestService.GetAsync<IEnumerable<TResult>>(uri);
        }


    }
}
