/*
 * Fetches the newest firmware version for a connected product from the firmware server and outputs
 * it as "latestFWVersion". The input "runningFWVersion" is copied straight to the output, so a
 * following release-notes task can compare the two. Subclasses can change how the product
 * identifier is chosen and how the version is fetched through the two template methods.
 */
using RENNONOR.Core.Network;
using RENNONOR.Core.Network.Client;
using System.Net.Http;
using System;
using RENNONOR.Core.Products;

namespace RENNONOR.Core.Products.Workflows.Tasks
{
    public class GetLatestFWVersionTask : WorkflowTask
    {
        // Progress weight is how much to increase the workflow progress by when
        // this task completes.
        public override float ProgressWeight => 2;

        public override int MaxAttempts => 3;

        protected override void StartExecution()
        {
            Logger.D("");

            // Copied at the start so the running version is in the output even if the task later
            // fails. OnFinished copies it again.
            Output["runningFWVersion"] = FirstInputMatchingKey("runningFWVersion");
            var prod = (Product)FirstInputMatchingKey("product");

            if (prod != null)
            {
                if (prod.IsConnected)
                {
                    OnProgress(0.1f);

                    try
                    {
                        // The USB_PID value is narrowed to ushort because the firmware service
                        // takes a 16-bit product identifier.
                        var productIdentifier = (ushort)PIDForProduct(prod);
                        var version = FetchLatestFWVersion(productIdentifier);

                        OnProgress(0.9f);
                        Output["latestFWVersion"] = version;

                        OnFinished();
                    }
                    catch (HttpRequestException ex)
                    {
                        Logger.E($"exception: {ex}");

                        var error = new Error(GetType().Name, Error.CODE.NETWORK_FAILURE, "Failed to contact FW version server.");

                        OnFailed(error, isCritical: false);
                    }
                    catch (AggregateException ex)
                    {
                        Logger.E($"exception: {ex}");

                        var error = new Error(GetType().Name, Error.CODE.INVALID_VALUE, "Failed to locate FW versions on server.");

                        OnFailed(error, isCritical: false);
                    }
                }
                else
                {
                    var error = new Error(GetType().Name, Error.CODE.NONE, "Product not connected.");
                    OnFailed(error, isCritical: true);
                }
            }
            else
            {
                // Without a product there is no identifier to query, so the failure is marked
                // critical.
                var error = new Error(GetType().Name, Error.CODE.NONE, "No 'product' input.");
                OnFailed(error, isCritical: true);
            }
        }

        //Cascade progress
        protected override void OnFinished()
        {
            if (InputContainsKey("runningFWVersion"))
            {
                Output["runningFWVersion"] = FirstInputMatchingKey("runningFWVersion");
            }
            base.OnFinished();
        }

        protected override bool CancelExecution()
        {
            return false;
        }

        // MARK: TEMPLATE METHODS

        /// <summary>
        /// Template method.  Override to supply alternative PID based on some overriden product property.
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        protected virtual USB_PID PIDForProduct(Product product)
        {
            return product.ProductIdentifier;
        }

        /// <summary>
        /// Template method.  In-case this changed from the default behavior.
        /// </summary>
        /// <param name="productIdentifier"></param>
        /// <returns></returns>
        protected virtual Version FetchLatestFWVersion(ushort productIdentifier)
        {
            // Blocks the calling thread until the async lookup completes. Any fault surfaces from
            // Result rather than being awaited.
            var firmwareService = new FirmwareService(new HttpClientService());

            return firmwareService.GetFirmwareAsync<Version>(productIdentifier).Result;
        }
    }
}
