/*
 * Transmitter variant of the Halo X product that adds a third, console-side application endpoint.
 * The endpoint list appends it to the base endpoints. Registration gives it its own connection
 * handler, and a fresh connection on it clears queued workflows, stops discovery and raises
 * GipProductConnected. Load workflow failures go straight to LoadFailed instead of the base
 * failure path.
 */
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.Halo.Endpoints.HaloX;
using RENNONOR.Core.Products.Halo.Workflows;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Halo.HaloX
{
    public class HaloXTXProduct : HaloXProduct
    {
        /// <summary>
        /// Built on the first read of Endpoints and reused afterwards, so the console endpoint is
        /// appended only once.
        /// </summary>
        List<ProductEndpoint> _endpoints;
        public ProductEndpoint XboxApplicationEndpoint { get; private set; }
        public override USB_PID ProductIdentifier => USB_PID.HALOX_TX_PC_APP;
        public override USB_PID BootloaderIdentifier => USB_PID.HALOX_TX_PC_BOOTLOADER;
        public override string CodeName => "Halo X TX";
        public override string MarketingName => "Stealth™ Pro";
        public override string ConsoleName => "XBOX";

        public HaloXTXProduct()
        {
            Logger.T();
            ApplicationEndpoint = new HaloXTXApplicationEndpoint();
            BootloaderEndpoint = new HaloXTXBootloaderEndpoint();
            // This must be assigned before RegisterEndpointActionHandlers, whose read of Endpoints
            // builds the cached list with this endpoint in it.
            XboxApplicationEndpoint = new HaloXTX_XBOX_ApplicationEndpoint();
            RegisterEndpointActionHandlers();

        }

        public override List<ProductEndpoint> Endpoints
        {
            get
            {
                if (_endpoints == null)
                {
                    _endpoints = base.Endpoints;
                    _endpoints.Add(XboxApplicationEndpoint);
                }
                return _endpoints;
            }
        }

        #region AbstractEndpointActionHandling
        public override void RegisterEndpointActionHandlers()
        {
            // Every endpoint except the console one gets the generic handlers, assigned with =
            // rather than +=, so those delegates are replaced. The console endpoint gets its own
            // connection handler (which hands each change on to the generic one first, so the
            // console product alone is available), added with -= then +=, so calling this again
            // does not wire it twice.
            foreach (ProductEndpoint endpoint in Endpoints)
                if (!(endpoint is HaloXTX_XBOX_ApplicationEndpoint))
                {
                    endpoint.ConnectionStateChanged -= OnEndpointConnectionStateChanged;
                    endpoint.ErrorOccurred -= OnEndpointError;
                    endpoint.ConnectionStateChanged = OnEndpointConnectionStateChanged;
                    endpoint.ErrorOccurred = OnEndpointError;
                }
            XboxApplicationEndpoint.ConnectionStateChanged -= XboxApplicationEndpoint_ConnectionStateChanged;
            XboxApplicationEndpoint.ErrorOccurred -= OnEndpointError;
            XboxApplicationEndpoint.ConnectionStateChanged += XboxApplicationEndpoint_ConnectionStateChanged;
            XboxApplicationEndpoint.ErrorOccurred += OnEndpointError;
        }

        /// <summary>
        /// The generic handler runs first. Only a DISCONNECTED to CONNECTED change clears the
        /// workflow queue, stops discovery and raises GipProductConnected(true). Any other change,
        /// such as CONNECTED to DISCONNECTED, raises GipProductConnected(false).
        /// </summary>
        protected virtual void XboxApplicationEndpoint_ConnectionStateChanged(ProductEndpoint endpoint, CONNECTION_STATE previousState, CONNECTION_STATE newState)
        {
            Logger.I($"endpoint: {endpoint}, previousState: {previousState}, newState: {newState}");
            OnEndpointConnectionStateChanged(endpoint, previousState, newState);
            if (previousState == CONNECTION_STATE.DISCONNECTED && newState == CONNECTION_STATE.CONNECTED)
            {
                WorkflowManager.ClearQueue();
                StopDiscovery();
                GipProductConnected?.Invoke(true);
            }
            else
                GipProductConnected?.Invoke(false);
        }
        #endregion

        protected override void OnWorkflowFailed(Workflow workflow, WorkflowTask failedTask, Error error)
        {
            Logger.I($"workflow: {workflow.GetType().Name}, failedTask: {failedTask}, error: {error}");
            // Only LoadWorkflow failures take this path, and failedTask is not passed on; every
            // other workflow uses the base handling.
            if (workflow is LoadWorkflow)
                OnLoadFailed(error, false);
            else
                base.OnWorkflowFailed(workflow, failedTask, error);
        }

        /// <summary>
        /// The product itself is passed as the sender. With no subscribers, nothing happens.
        /// </summary>
        protected override void OnLoadFailed(Error error, bool forUpdateRetry) =>
            LoadFailed?.Invoke(this, error, forUpdateRetry);
    }
}
