/*
 * Blocks until both Flagship devices are present. It polls the TX and RX products' connected
 * endpoints every 500 ms on the thread that started the task, and finishes when both are found or
 * when the task leaves the RUNNING state.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Workflows.Tasks;
using System.Threading;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace RENNONOR.Core.Products.Flagship.Workflows.Tasks.Update
{
    class WaitForDevicesAvailableTask : WorkflowTask
    {
        protected override void StartExecution()
        {
            Logger.D();
            var txProduct = (Flagship.FlagshipTXProduct)FirstInputMatchingKey("txProduct");
            var rxProduct = (Flagship.FlagshipRXProduct)FirstInputMatchingKey("rxProduct");
            var foundDevices = false;

            do
            {
                // TX counts as found in either the CONNECTED or the DISCONNECTED state, as long as
                // an endpoint exists; RX must be CONNECTED.
                var txFound = txProduct.ConnectedEndpoint != null && (txProduct.ConnectedEndpoint.ConnectionState == CONNECTION_STATE.CONNECTED || txProduct.ConnectedEndpoint.ConnectionState == CONNECTION_STATE.DISCONNECTED);
                var rxFound = rxProduct.ConnectedEndpoint != null && rxProduct.ConnectedEndpoint.ConnectionState == CONNECTION_STATE.CONNECTED;

                if ((txFound) && (rxFound))
                {
                    Logger.I("Found TX and RX.");
                    foundDevices = true;
                }
                else
                {
                    Logger.I("Waiting for TX and RX...");
                    Thread.Sleep(500);
                }
            } while (State == STATE.RUNNING && !foundDevices);

            // OnFinished is also reached when the loop ends because State changed, not only when
            // both devices were found.
            OnFinished();
        }
    }
}
