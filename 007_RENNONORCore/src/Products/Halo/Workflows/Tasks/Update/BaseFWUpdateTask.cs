/*
 * Abstract base for Halo firmware update steps that turns an unexpected disconnect of the product
 * into a non-terminal task failure. StartExecution reads the "product" input and attaches a
 * handler to each of its endpoints and to OtherEndpoint. OnFinished, OnFailed and the handler
 * itself detach it again. The list overloads let a subclass attach or detach the same handler on
 * other endpoints that the product-level pair does not reach.
 */
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Halo.Workflows.Tasks.Update
{
    public abstract class BaseFWUpdateTask : WorkflowTask
    {
        protected HaloProduct HaloProduct { get; set; }

        protected override void StartExecution()
        {
            HaloProduct = (HaloProduct)FirstInputMatchingKey("product");
            // Without a product, nothing is subscribed, and the method returns without finishing
            // or failing the task.
            if (HaloProduct == null)
            {
                return;
            }
            // Unsubscribing first keeps a retried start from adding a second subscription on the
            // same endpoint.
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
            // Only a CONNECTED to DISCONNECTED change fails the task, and the resulting error is
            // non-terminal.
            if (newState == CONNECTION_STATE.DISCONNECTED && previousState == CONNECTION_STATE.CONNECTED)
            {
                UnregisterEventHandlers();
                Error error = new Error(GetType().Name, Error.CODE.UNEXPECTED_DISCONNECT, "Product unexpected disconnect");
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

        /// <summary>
        /// Touches only the given endpoints; HaloProduct.OtherEndpoint is affected only if it is in
        /// the list.
        /// </summary>
        protected void UnregisterEventHandlers(List<ProductEndpoint> endpoints)
        {
            foreach (var endpoint in endpoints)
            {
                endpoint.ConnectionStateChanged -= Device_ConnectionStateChanged;
            }
        }

        protected void RegisterEventHandlers(List<ProductEndpoint> endpoints)
        {
            foreach (var endpoint in endpoints)
            {
                endpoint.ConnectionStateChanged += Device_ConnectionStateChanged;
            }
        }

    }
}
