/*
 * Downloads a product's firmware file as a workflow task. It reads the "product" input and watches
 * each endpoint of that product for a connected-to-disconnected change. It then asks the base
 * download class to fetch a storage file named after the product identifier. A finished download
 * is stored under Output["buffer"] before the task finishes, and completion, download failure and
 * disconnect each detach the endpoint handlers first.
 */
using System;
using RENNONOR.Core.Network;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Workflows.Update.Tasks
{
    public class DownloadImageTask : RENNONOR.Core.Products.Workflows.Tasks.DownloadBase64FileTask
    {
        #region Properties

        Product Product { get; set; }

        /// <summary>
        /// In Workflow.OnTaskProgress this counts twice a weight-1 task: with total weight 4, 2
        /// already finished and this task half done, overall progress is (2 + 0.5 × 2) / 4 = 0.75.
        /// </summary>
        public override float ProgressWeight => 2; // heavier relative to other tasks
        protected override double TimeoutInterval { get => 60000.0;} // 60 secs

        #endregion

        #region WorkflowTask Implementation

        protected override void StartExecution()
        {
            Logger.D();
            Product = (Product)FirstInputMatchingKey("product");
            if (Product != null)
            {
                // Detaching first keeps a retry, which Workflow runs on this same instance, from
                // subscribing a second handler to each endpoint.
                UnregisterEventHandlers();
                RegisterEventHandlers();

                // Going through ushort puts a 0–65535 decimal value in the file name, e.g. 258
                // gives file=258.vtbhex.
                int productIdentifier = (ushort)Product.ProductIdentifier;
                Uri uri = new Uri(Constants.BASE_API_ENDPOINT_URI, $"storage?file={productIdentifier}.vtbhex&storageType=Firmware");
                Download(uri, 60000);  // the timeout interval can be set larger, if this download is slow for any reason.
            }
            else
            {
                Error error = new Error(GetType().Name, Error.CODE.DEVICE, "No 'product' input.");
                // Terminal, so Workflow fails the whole workflow without any retry.
                OnFailed(error, true);
            }
        }

        #endregion

        #region Super's Callbacks

        protected override void OnDownloadComplete(byte[] buffer)
        {
            Output["buffer"] = buffer;
            UnregisterEventHandlers();
            OnFinished();
        }

        protected override void OnDownloadFailed(Exception e)
        {
            UnregisterEventHandlers();
            base.OnDownloadFailed(e);
        }

        #endregion

        #region Event Handlers

        void Device_ConnectionStateChanged(ProductEndpoint endpoint, CONNECTION_STATE previousState, CONNECTION_STATE newState)
        {
            if (newState == CONNECTION_STATE.DISCONNECTED &&
                previousState == CONNECTION_STATE.CONNECTED)
            {
                // disconnect event
                UnregisterEventHandlers();
                Error error = new Error(GetType().Name, Error.CODE.UNEXPECTED_DISCONNECT, "Product unexpected disconnect");
                // Non-terminal, so Workflow reruns this task while MaxAttempts minus AttemptCount
                // is above zero.
                OnFailed(error, false);
            }
        }

        #endregion

        #region Misc

        void UnregisterEventHandlers()
        {
            foreach (ProductEndpoint endpoint in Product.Endpoints)
            {
                endpoint.ConnectionStateChanged -= Device_ConnectionStateChanged;
            }
        }

        void RegisterEventHandlers()
        {
            foreach (ProductEndpoint endpoint in Product.Endpoints)
            {
                endpoint.ConnectionStateChanged += Device_ConnectionStateChanged;
            }
        }

        #endregion
    }
}
