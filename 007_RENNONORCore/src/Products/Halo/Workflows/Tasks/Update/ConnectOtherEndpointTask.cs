/*
 * Makes sure the paired Halo product is connected before the firmware update continues: TX for an
 * RX, RX for a TX, within the same X or P family. StartExecution fails terminally when the primary
 * product is disconnected and finishes at once when its OtherEndpoint is already connected.
 * Otherwise it finds the counterpart through the product manager and either connects a
 * disconnected endpoint directly or starts discovery. OnConnected stores the reached endpoint as
 * the primary's OtherEndpoint. OnFinished publishes both products and the primary side's firmware
 * directory, and OnFailed rewrites the error to name the side that could not be reached.
 */
using System.Collections.Generic;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Core.Products.ProductManager;

namespace RENNONOR.Core.Products.Halo.Workflows.Tasks.Update
{
    public class ConnectOtherEndpointTask : BaseFWUpdateConnecteOtherEndpointTask
    {
        public override float ProgressWeight { get { return 2.0f; } }

        public override int MaxAttempts { get { return 2; } }

        protected override double TimeoutInterval { get { return 10000.0; } }

        protected override void StartExecution()
        {
            Logger.I($"ConnectOtherEndpoint Intent: {AttemptCount}");

            // Sets HaloProduct from the "product" input; everything below dereferences it.
            base.StartExecution();

            // A disconnected primary product is reported as a terminal failure.
            if (!HaloProduct.IsConnected)
            {
                OnFailed(new Error(GetType().Name, Error.CODE.INCONSISTENT_STATE, "No 'endpoint' input."), true);
            }
            else if (HaloProduct.OtherEndpoint != null && HaloProduct.OtherEndpoint.ConnectionState == CONNECTION_STATE.CONNECTED)
            {
                // Fast path: the pair is already linked, so the counterpart is looked up only to
                // clear its callbacks and copy the firmware version before finishing.
                OtherEndpoint = HaloProduct.OtherEndpoint;
                OtherHaloProduct = (HaloProduct)UnregisterRepeatedCallbacks(HaloProduct);
                // Both products now carry the same LatestFirmwareVersion value.
                OtherHaloProduct.LatestFirmwareVersion = HaloProduct.LatestFirmwareVersion;
                OnFinished();
            }
            else
            {
                HaloProduct otherProduct = UnregisterRepeatedCallbacks(HaloProduct) as HaloProduct;
                if (otherProduct != null)
                {
                    OtherHaloProduct = otherProduct;
                    OtherHaloProduct.LatestFirmwareVersion = HaloProduct.LatestFirmwareVersion;
                    // A disconnected endpoint is connected directly; discovery is used only when
                    // none of the endpoints is disconnected or connected.
                    ProductEndpoint endpoint = GetDisconnectedEndpoint(OtherHaloProduct.Endpoints);
                    if (endpoint != null)
                    {
                        // The endpoint's callbacks are replaced rather than added to, so this task
                        // becomes the only listener, and OnEndpointConnectionStateChanged reacts
                        // when the endpoint reaches CONNECTED.
                        endpoint.ConnectionStateChanged = OnEndpointConnectionStateChanged;
                        endpoint.ErrorOccurred = OnEndpointError;
                        endpoint.Connect();
                    }
                    else
                    {
                        // Reached when no endpoint is DISCONNECTED. Each endpoint not yet
                        // connected, while the counterpart as a whole is not connected, gets this
                        // task's callbacks and calls StartDiscoveryForOtherEndpoint, so discovery
                        // may start once per such endpoint. An already connected endpoint goes
                        // straight to OnConnected.
                        foreach (var ep in OtherHaloProduct.Endpoints)
                        {
                            if (ep.ConnectionState != CONNECTION_STATE.CONNECTED && !OtherHaloProduct.IsConnected)
                            {
                                ep.ConnectionStateChanged = OnEndpointConnectionStateChanged;
                                ep.ErrorOccurred = OnEndpointError;
                                OtherHaloProduct.StartDiscoveryForOtherEndpoint();
                            }
                            else if (ep.ConnectionState == CONNECTION_STATE.CONNECTED)
                            {
                                OnConnected(ep);
                            }
                        }
                    }
                }
                else
                {
                    // No counterpart product was found for this product type, which is a terminal
                    // failure.
                    OnFailed(new Error(GetType().Name, Error.CODE.INCONSISTENT_STATE, "No 'endpoint' input."), true);
                }
            }
        }

        protected override void OnConnected(ProductEndpoint productEndpoint)
        {
            OtherEndpoint = productEndpoint;
            // Recording the endpoint on the primary product lets BaseFWUpdateTask subclasses watch
            // it through HaloProduct.OtherEndpoint, and lets the base OnFinished clear its
            // callbacks.
            HaloProduct.OtherEndpoint = OtherEndpoint;
            base.OnConnected(productEndpoint);
        }

        protected override void OnFinished()
        {
            Logger.T();
            // Stops discovery through the product manager as a whole, in addition to the primary
            // product's StopDiscovery in the base OnFinished.
            RENNONORLocator.Instance.Resolve<IProductManager>().StopDiscovery();
            UnregisterAllActionHandlers(OtherHaloProduct?.Endpoints);
            OtherEndpoint.ConnectionStateChanged = null;
            OtherEndpoint.ErrorOccurred = null;
            // Outputs are written before base.OnFinished so they are in place when the task
            // completes.
            Output["primaryAWDevice"] = HaloProduct;
            Output["secondaryDevice"] = OtherHaloProduct;
            AddLastOutput();
            base.OnFinished();
        }

        protected override void OnFailed(Error error, bool terminal)
        {
            Logger.T();
            // The incoming error is replaced when the primary is disconnected, or otherwise when
            // the counterpart is. For example, a HaloXTXProduct primary that lost its link yields
            // HALO_TX_INVALID_STATUS.
            if (!HaloProduct.IsConnected)
            {
                error = GetError(HaloProduct);
            }
            else if (OtherHaloProduct != null && !OtherHaloProduct.IsConnected)
            {
                error = GetError(OtherHaloProduct);
            }
            OtherHaloProduct?.StopDiscovery();
            UnregisterAllActionHandlers(OtherHaloProduct?.Endpoints);
            base.OnFailed(error, terminal);
        }

        private Error GetError(HaloProduct haloProduct)
        {
            if (haloProduct is HaloXRXProduct || haloProduct is HaloPRXProduct)
            {
                return new Error(GetType().Name, Error.CODE.HALO_RX_INVALID_STATUS, $"Can't connect OtherEndpoint(RX)");
            }
            else if (haloProduct is HaloXTXProduct || haloProduct is HaloPTXProduct)
            {
                return new Error(GetType().Name, Error.CODE.HALO_TX_INVALID_STATUS, $"Can't connect OtherEndpoint(TX)");
            }
            // Product types outside the four Halo TX/RX classes get null, which OnFailed then
            // passes on as the error.
            return null;
        }

        private Product UnregisterRepeatedCallbacks(HaloProduct haloProduct)
        {
            IProductManager productManager = RENNONORLocator.Instance.Resolve<IProductManager>();
            // Maps each product type to its counterpart: PTX to PRX, PRX to PTX, XTX to XRX and
            // XRX to XTX; any other type yields null.
            Product product = (haloProduct is HaloPTXProduct) ? RemoveProductEndpointsCallbacks(productManager.AllProducts, typeof(HaloPRXProduct).Name)
                            : ((haloProduct is HaloPRXProduct) ? RemoveProductEndpointsCallbacks(productManager.AllProducts, typeof(HaloPTXProduct).Name)
                            : ((haloProduct is HaloXTXProduct) ? RemoveProductEndpointsCallbacks(productManager.AllProducts, typeof(HaloXRXProduct).Name)
                            : ((haloProduct is HaloXRXProduct) ? RemoveProductEndpointsCallbacks(productManager.AllProducts, typeof(HaloXTXProduct).Name) : null)));
            return product;
        }

        private Product RemoveProductEndpointsCallbacks(HashSet<Product> products, string name)
        {
            foreach (var product in products)
            {
                // Matches on the exact runtime type name, so a subclass of the counterpart type is
                // not found. HashSet order is unspecified, so if two products match, either may be
                // returned.
                if (product.GetType().Name == name)
                {
                    foreach (var endpoint in product.Endpoints)
                    {
                        // Clearing the callbacks of the first matching product removes handlers
                        // set earlier, so the next assignment makes this task the only listener.
                        endpoint.ErrorOccurred = null;
                        endpoint.ConnectionStateChanged = null;
                    }
                    return product;
                }
            }
            return null;
        }

        private void AddLastOutput()
        {
            Logger.T();

            if (HaloProduct == null)
            {
                return;
            }

            // Only the directory for the primary product's side is passed on, and only when it is
            // non-empty. For example, a HaloPRXProduct with rxFWDirectory set outputs just
            // rxFWDirectory.
            if (HaloProduct is HaloXRXProduct || HaloProduct is HaloPRXProduct)
            {
                string rxDir = (string)FirstInputMatchingKey("rxFWDirectory");
                if (!string.IsNullOrEmpty(rxDir))
                {
                    Output["rxFWDirectory"] = rxDir;
                }
            }
            else if (HaloProduct is HaloXTXProduct || HaloProduct is HaloPTXProduct)
            {
                string txDir = (string)FirstInputMatchingKey("txFWDirectory");
                if (!string.IsNullOrEmpty(txDir))
                {
                    Output["txFWDirectory"] = txDir;
                }
            }
        }
    }
}
