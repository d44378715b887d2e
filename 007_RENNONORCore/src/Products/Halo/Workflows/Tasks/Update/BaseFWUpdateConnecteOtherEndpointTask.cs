/*
 * Base for a connect task that links a Halo product to an endpoint of its paired product during a
 * firmware update. StartExecution only reads the "product" input and leaves OtherHaloProduct and
 * OtherEndpoint for a subclass to fill. For endpoints of OtherHaloProduct, a DISCONNECTED to
 * CONNECTED change stops discovery and connects that endpoint, and any other change goes to the
 * base class. OnFinished clears callbacks by assigning null, which drops every handler on those
 * endpoints, not just this task's.
 */
using System.Collections.Generic;
using System.Linq;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.ProductManager;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Halo.Workflows.Tasks.Update
{
    public class BaseFWUpdateConnecteOtherEndpointTask : ConnectEndpointTask
    {
        protected HaloProduct HaloProduct { get; set; }
        protected HaloProduct OtherHaloProduct { get; set; }

        protected ProductEndpoint OtherEndpoint { get; set; }

        protected override void StartExecution()
        {
            HaloProduct = (HaloProduct)FirstInputMatchingKey("product");
        }

        protected override void OnFinished()
        {
            HaloProduct.StopDiscovery();
            UnregisterAllActionHandlers(HaloProduct?.Endpoints);
            // HaloProduct.OtherEndpoint has its callbacks cleared here the same way as the
            // product's own endpoints.
            HaloProduct.OtherEndpoint.ConnectionStateChanged = null;
            HaloProduct.OtherEndpoint.ErrorOccurred = null;
            base.OnFinished();
        }

        protected override void OnFailed(Error error, bool terminal = false)
        {
            base.OnFailed(error, terminal);
        }

        protected override void OnEndpointConnectionStateChanged(ProductEndpoint endpoint, CONNECTION_STATE previousState, CONNECTION_STATE newState)
        {
            Logger.I($"endpoint: {endpoint}, previousState: {previousState}, newState: {newState}");
            // Membership is decided by comparing against each of OtherHaloProduct's endpoints with
            // ==, so endpoints of the primary product fall into the warning branch.
            if (CheckIfEndpointIsProduct(OtherHaloProduct,endpoint))
            {
                if (previousState == CONNECTION_STATE.DISCONNECTED && newState == CONNECTION_STATE.CONNECTED)
                {
                    Logger.I($"Found newly connected {endpoint.GetType().Name}.");

                    // Discovery stops before connecting, so no further search runs once an
                    // endpoint of the pair has appeared.
                    HaloProduct.StopDiscovery();
                    Connect(endpoint);
                }
                else
                {
                    base.OnEndpointConnectionStateChanged(endpoint, previousState, newState);
                }
            }
            else
            {
                Logger.W($"Newly disconnected endpoint ({endpoint}) is not {OtherEndpoint.GetType().Name}.");
            }

        }

        protected void UnregisterAllActionHandlers(List<ProductEndpoint> endpoints)
        {
            if (endpoints == null)
            {
                return;
            }
            foreach (ProductEndpoint endpoint in endpoints)
            {
                if (endpoint != null)
                {
                    endpoint.ConnectionStateChanged = null;
                    endpoint.ErrorOccurred = null;
                }
            }
        }

        /// <summary>
        /// Linear scan of product.Endpoints using ==; an empty list gives false.
        /// </summary>
        protected bool CheckIfEndpointIsProduct(Product product, ProductEndpoint endpoint)
        {
            foreach (var ep in product.Endpoints)
            {
                if (endpoint == ep)
                {
                    return true;
                }
            }
            return false;
        }

        protected ProductEndpoint GetDisconnectedEndpoint(List<ProductEndpoint> endpoints)
        {
            // Returns the first endpoint in list order whose state is DISCONNECTED, or null when
            // there is none.
            return endpoints.Where(endpoint => endpoint.ConnectionState == CONNECTION_STATE.DISCONNECTED).FirstOrDefault();
        }

    }
}
