/*
 * Looks up the latest firmware version published for a connected product's identifier and stores
 * it as the 'latestFWVersion' output. StartExecution checks the 'product' input and the
 * connection, then calls FetchCurrentVersion, which blocks on the firmware service.
 * HttpRequestException becomes a NETWORK_FAILURE error and AggregateException an INVALID_VALUE
 * error. A missing product or a lost connection fails with UNKNOWN.
 */
using System;
using System.Net.Http.Headers;
using RENNONOR.Network;
using RENNONOR.Network.Client;
using RENNONOR.Products.DIAGMessages.EventArgs;


namespace RENNONOR.Products.Workflows.Tasks
{
    /// <summary>
    /// 'Input' keys:
    ///   product : Product
    ///   
    /// 
    /// 'Output' keys:
    ///   'latestFWVersion': FWVersion (see FWVersion)
    /// </summary>
    public class GetLatestFWVersionsTask : WorkflowTask
    {
        public override float ProgressWeight => 2.0f;

        public override int MaxAttempts => 1;


        public GetLatestFWVersionsTask()
        {
        }

        protected override void StartExecution()
        {
            Product product = FirstInputMatchingKey("product");
            if (product != null)
            {
                if (product.IsConnected)
                {
                    OnProgress(0.1f);
                    try
                    {
                        // This call holds the thread until the server answers, and progress moves
                        // from 0.1 to 0.9 only after it returns.
                        var latestVersion = FetchCurrentVersion((ushort)product.ProductIdentifier);
                        OnProgress(0.9f);
                        Output["latestFWVersion"] = latestVersion;
                        OnFinished();
                    }
                    catch (System.Net.Http.HttpRequestException e)
                    {
                        Logger.E($"Exceptrion: {e.GetType().Name}");
                        Error err = new Error(GetType().Name, Error.CODE.NETWORK_FAILURE, "Failed to contact FW version server.");
                        OnFailed(err);
                    }
                    catch (AggregateException e)
                    {
                        Logger.E($"Exception: {e.GetType().Name}");
                        Error err = new Error(GetType().Name, Error.CODE.INVALID_VALUE, "Failed to locate FW versions on server.");
                        OnFailed(err);
                    }
                }
                else
                {
                    Error err = new Error(GetType().Name, Error.CODE.UNKNOWN, "Product not connected.");
                    OnFailed(err);
                }
            }
            else
            {
                Error err = new Error(GetType().Name, Error.CODE.UNKNOWN, "No 'product' input.");
                OnFailed(err);
            }
        }

        protected override bool CancelExecution()
        {
            return false;
        }

        /// <summary>
        /// The FWVersion created first is replaced by Task.Result. Task.Result blocks until the
        /// request finishes and throws an AggregateException if the request faulted, which
        /// StartExecution maps to INVALID_VALUE.
        /// </summary>
        public FWVersion FetchCurrentVersion(ushort productIdentifier)
        {
            var service = new FirmwareService(new HttpClientService());
            var fwVersion = new FWVersion();

            var task = service.GetFirmwareAsync<FWVersion>(productIdentifier);
            fwVersion = task.Result;

            return fwVersion;
        }
    }
}
