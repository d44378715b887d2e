/*
 * Connects whichever endpoint of an AirPearlProduct is not yet connected, with MaxAttempts 3 and a
 * TimeoutInterval of 15000. StartExecution chooses that endpoint and acts on its state. It may
 * start discovery with handlers attached, connect it directly, finish at once, or fail. During
 * discovery, a change of that endpoint from UNCONNECTABLE to DISCONNECTED stops discovery and
 * connects it. The leftImage and rightImage inputs are copied to the output unchanged. The
 * OnFinished and OnFailed overrides stop discovery and detach the handlers from every endpoint.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Air.Endpoints;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Air.Workflows.Tasks.Update
{
    public class ConnectOtherEndpointTask : ConnectEndpointTask
    {
        /// <summary>
        /// Set from the 'product' input in StartExecution and used later by the finish and fail
        /// paths to stop discovery.
        /// </summary>
        AirPearlProduct Product { get; set; }
        /// <summary>
        /// The endpoint being connected. The state-change handler compares incoming endpoints
        /// against it by reference.
        /// </summary>
        AirPearlEndpoint OtherEndpoint { get; set; }

        public override float ProgressWeight { get { return 2.0f; } }
        public override int MaxAttempts { get { return 3; } }
        protected override double TimeoutInterval { get { return 15000; } }

        protected override void StartExecution()
        {
            Logger.D();

            Logger.I($"ConnectOtherEndpoint Intent: {AttemptCount}");

            Output["leftImage"] = FirstInputMatchingKey("leftImage");
            Output["rightImage"] = FirstInputMatchingKey("rightImage");
            Product = (AirPearlProduct)FirstInputMatchingKey("product");

            // Determine which endpoint needs to be connected...
            if (Product.Endpoint1.ConnectionState == CONNECTION_STATE.CONNECTED)
                OtherEndpoint = Product.Endpoint2;
            else
                OtherEndpoint = Product.Endpoint1;

            // An unconnectable endpoint must first be rediscovered. Handlers are removed before
            // they are added so that a repeated attempt does not attach them twice.
            if (OtherEndpoint.ConnectionState == CONNECTION_STATE.UNCONNECTABLE)
            {
                Logger.E($"Starting IODevice discovery for other endpoint...");

                // "Unregister" all the required event handlers to make sure we don't have residual handlers...
                OtherEndpoint.ConnectionStateChanged -= OnEndpointConnectionStateChanged;
                OtherEndpoint.ErrorOccurred -= OnEndpointError;

                // Register event-handlers for discovering the device...
                OtherEndpoint.ConnectionStateChanged += OnEndpointConnectionStateChanged;
                OtherEndpoint.ErrorOccurred += OnEndpointError;

                // Start looking for some products...
                Product.StartDiscovery();
            }
            else if (OtherEndpoint.ConnectionState == CONNECTION_STATE.DISCONNECTED)
            {
                Logger.I("Other endpoint already disconnected/advertising!");
                Connect(OtherEndpoint);
            }
            else if (OtherEndpoint.ConnectionState == CONNECTION_STATE.CONNECTED)
            {
                // If the other endpoint reports the same native identifier as the product's
                // connected endpoint, it is not treated as connected. The same discovery path as
                // the unconnectable case runs instead.
                if (OtherEndpoint.ConnectedDevice != null &&
                    (string)OtherEndpoint.ConnectedDevice.NativeIdentifier == (string)Product.ConnectedEndpoint.ConnectedDevice.NativeIdentifier)
                {
                    // "Unregister" all the required event handlers to make sure we don't have residual handlers...
                    OtherEndpoint.ConnectionStateChanged -= OnEndpointConnectionStateChanged;
                    OtherEndpoint.ErrorOccurred -= OnEndpointError;

                    // Register event-handlers for discovering the device...
                    OtherEndpoint.ConnectionStateChanged += OnEndpointConnectionStateChanged;
                    OtherEndpoint.ErrorOccurred += OnEndpointError;

                    // Start looking for some products...
                    Product.StartDiscovery();
                }
                else
                {
                    Logger.I("Other endpoint already connected!");
                    OnConnected(OtherEndpoint);
                }
            }
            else
            {
                // Any state other than UNCONNECTABLE, DISCONNECTED or CONNECTED fails the task.
                Error err = new Error(GetType().Name, Error.CODE.INCONSISTENT_STATE, $"Other device is in unexpected connection state: {OtherEndpoint.ConnectionState}");
                Logger.W($"error: {err}");
                OnFailed(err, true);
            }
        }

        protected override void OnFinished()
        {
            Product.StopDiscovery();
            UnregisterAllActionHandlers();
            base.OnFinished();
        }

        protected override void OnFailed(Error error, bool terminal)
        {
            Product.StopDiscovery();
            UnregisterAllActionHandlers();
            // The terminal flag is dropped, so every failure, including the unexpected-state
            // error, reaches the base class as non-terminal.
            base.OnFailed(error, false);
        }

        protected override void OnConnected(ProductEndpoint productEndpoint)
        {
            // Calls the base OnFinished directly, so this class's StopDiscovery and handler
            // removal do not run on a successful connect.
            base.OnFinished();
        }

        protected override void OnError(Error error)
        {
            // Wraps the connection error as an IO error and fails non-terminally.
            OnFailed(new Error(GetType().ToString(), Error.CODE.IO, $"Connection failed: {error}."), false);
        }

        protected override void OnEndpointConnectionStateChanged(ProductEndpoint endpoint, CONNECTION_STATE previousState, CONNECTION_STATE newState)
        {
            Logger.I($"endpoint: {endpoint}, previousState: {previousState}, newState: {newState}");

            AirPearlProduct product = (AirPearlProduct)FirstInputMatchingKey("product");

            // If it's our "other" discovered endpoint...
            if (endpoint == OtherEndpoint)
            {
                // Only the UNCONNECTABLE-to-DISCONNECTED transition means discovery found the
                // endpoint. Any other transition of that endpoint goes to the base handler.
                if (previousState == CONNECTION_STATE.UNCONNECTABLE && newState == CONNECTION_STATE.DISCONNECTED)
                {
                    Logger.I("Found newly connected AirPearlEndpoint.");
                    product.StopDiscovery();
                    Connect(endpoint);
                }
                else
                {
                    base.OnEndpointConnectionStateChanged(endpoint, previousState, newState);
                }
            }
            else
            {
                // State changes from any endpoint other than OtherEndpoint are only logged.
                Logger.W($"Newly disconnected endpoint ({endpoint}) is not AirPearlEndpoint.");
            }
        }

        private void UnregisterAllActionHandlers()
        {
            if (Product != null)
            {
                // Removing from every endpoint covers whichever one was OtherEndpoint in any
                // attempt. Removing a handler that was never attached has no effect.
                foreach (ProductEndpoint endpoint in Product.Endpoints)
                {
                    if (endpoint != null)
                    {
                        // "Unregister" all the required event handlers to make sure we don't have residual handlers...
                        endpoint.ConnectionStateChanged -= OnEndpointConnectionStateChanged;
                        endpoint.ErrorOccurred -= OnEndpointError;
                    }
                }
            }
        }
    }
}
