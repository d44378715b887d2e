/*
 * Abstract base for Base64 download tasks on a Halo product that fails the task when any of the
 * product's endpoints, or its OtherEndpoint, goes from connected to disconnected. StartExecution
 * reads the "product" input and attaches one disconnect handler to each endpoint. OnFinished and
 * OnFailed detach it, so the handler is active only while the task runs. HaloProduct is set only
 * in StartExecution.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Halo.Workflows.Tasks.Update
{
    public abstract class BaseDownload64FileTask : DownloadBase64FileTask
    {
        protected HaloProduct HaloProduct { get; set; }

        protected override void StartExecution()
        {
            // When the input is missing, the method returns without subscribing, and the task
            // neither finishes nor fails here.
            HaloProduct = (HaloProduct)FirstInputMatchingKey("product");
            if (HaloProduct == null)
            {
                return;
            }
            // Removing before adding keeps a retried start from stacking a second subscription on
            // the same endpoint.
            UnregisterEventHandlers();
            RegisterEventHandlers();
        }

        protected override void OnFinished()
        {
            UnregisterEventHandlers();
            base.OnFinished();
        }

        protected override void OnFailed(Error error, bool terminal)
        {
            UnregisterEventHandlers();
            base.OnFailed(error, terminal);
        }

        protected void Device_ConnectionStateChanged(ProductEndpoint endpoint, CONNECTION_STATE previousState, CONNECTION_STATE newState)
        {
            // Only a CONNECTED to DISCONNECTED change counts; other transitions, such as
            // DISCONNECTED to CONNECTED, are ignored.
            if (newState == CONNECTION_STATE.DISCONNECTED && previousState == CONNECTION_STATE.CONNECTED)
            {
                // Handlers are detached first so later state changes cannot raise a second
                // failure. The detach inside OnFailed then finds nothing more to remove.
                UnregisterEventHandlers();
                Error error = new Error(GetType().Name, Error.CODE.UNEXPECTED_DISCONNECT, "Product unexpected disconnect");
                // Passed as non-terminal.
                OnFailed(error, false);
            }
        }

        protected void UnregisterEventHandlers()
        {
            foreach (var endpoint in HaloProduct.Endpoints)
            {
                endpoint.ConnectionStateChanged -= Device_ConnectionStateChanged;
            }
            if (HaloProduct.OtherEndpoint != null)
            {
                HaloProduct.OtherEndpoint.ConnectionStateChanged -= Device_ConnectionStateChanged;
            }
        }

        protected void RegisterEventHandlers()
        {
            foreach (var endpoint in HaloProduct.Endpoints)
            {
                endpoint.ConnectionStateChanged += Device_ConnectionStateChanged;
            }
            if (HaloProduct.OtherEndpoint != null)
            {
                HaloProduct.OtherEndpoint.ConnectionStateChanged += Device_ConnectionStateChanged;
            }
        }

    }
}
