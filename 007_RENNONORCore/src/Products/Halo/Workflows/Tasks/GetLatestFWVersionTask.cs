/*
 * Fetches the latest firmware version for a product identifier from FirmwareService over a new
 * HttpClientService. Failures go straight to the base handler.
 */
using System;
using System.Threading.Tasks;
using RENNONOR.Core.Network;
using RENNONOR.Core.Network.Client;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Core.Products.Halo.HaloX;
using Xamarin.Forms;

namespace RENNONOR.Core.Products.Halo.Workflows.Tasks
{
    public class GetLatestFWVersionTask : Products.Workflows.Tasks.GetLatestFWVersionTask
    {
        protected override Version FetchLatestFWVersion(ushort productIdentifier)
        {
            HttpClientService httpClientService = new HttpClientService();
            var firmareVersionService = new FirmwareService(httpClientService);

            // Running the await on the thread pool and reading Result blocks this synchronous
            // override until the fetch completes; a thrown exception arrives wrapped in an
            // AggregateException.
            return Task.Run(async () => await firmareVersionService.GetFirmwareAsync<Version>(productIdentifier)).Result;
        }

        protected override void OnFailed(Error error, Boolean terminal)
        {
            base.OnFailed(error, terminal);
        }
    }
}
