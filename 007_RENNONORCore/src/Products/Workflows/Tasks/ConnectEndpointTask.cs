/*
 * Connects the "endpoint" input and completes when the endpoint reports CONNECTED. It fails on a
 * DETACHED endpoint, on a refused Connect call, or on endpoint errors. Connect subscribes to the
 * endpoint's state and error events, so the outcome arrives later through
 * OnEndpointConnectionStateChanged or OnEndpointError. On a FAILED_CONNECT error the task reruns
 * StartExecution up to RetriesRemaining times. OnFinished and OnFailed both detach the event
 * handlers, so a finished task stops reacting to the endpoint.
 */
using System.Threading;

using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.ProductManager;

namespace RENNONOR.Core.Products.Workflows.Tasks
{
    public class ConnectEndpointTask : WorkflowTask
    {
        protected override double TimeoutInterval { get { return 15000; } }

        protected ProductEndpoint Endpoint { get; set; }

        /// <summary>
        /// Counts the restarts still allowed after FAILED_CONNECT errors. Starting at 3, three such
        /// errors each trigger a restart and the fourth goes to OnError.
        /// </summary>
        protected int RetriesRemaining = 3;

        protected override void StartExecution ()
        {
            Logger.D ();

            Thread.Sleep (100);

            ProductEndpoint endpoint = (ProductEndpoint)FirstInputMatchingKey ("endpoint");
            if (endpoint != null)
            {
                // Stored so UnregisterAllActionHandlers can detach from the same endpoint later.
                Endpoint = endpoint;

                if (endpoint.ConnectionState == CONNECTION_STATE.DISCONNECTED)
                {
                    Connect (endpoint);
                }
                else if (endpoint.ConnectionState == CONNECTION_STATE.DETACHED)
                {
                    Error err = new Error (GetType ().Name, Error.CODE.INCONSISTENT_STATE, "Can't connect endpoint as it is DETACHED.");
                    OnFailed (err);
                }
                else if (endpoint.ConnectionState == CONNECTION_STATE.CONNECTING)
                {
                    Logger.W ("Endpoint is already CONNECTING...");
                    // Removing before adding keeps exactly one subscription when StartExecution
                    // runs again after a retry.
                    endpoint.ConnectionStateChanged -= OnEndpointConnectionStateChanged;
                    endpoint.ErrorOccurred -= OnEndpointError;
                    endpoint.ConnectionStateChanged += OnEndpointConnectionStateChanged;
                    endpoint.ErrorOccurred += OnEndpointError;
                    // nothing to do -- wait for Connected notification
                    return;
                }
                else
                {
                    Logger.I ("Endpoint already connected.");

                    // An endpoint in any remaining state is treated as connected and completes at
                    // once.
                    OnConnected (endpoint);
                }
            }
            else
            {
                Error err = new Error (GetType ().Name, Error.CODE.INCONSISTENT_STATE, "No 'endpoint' input.");
                OnFailed (err);
            }
        }

        protected override void OnFinished ()
        {
            Logger.I ("Delaying 250ms...");

            // The 250 ms pause blocks the calling thread before the handlers are detached and the
            // base is told the task finished.
            Thread.Sleep (250);

            UnregisterAllActionHandlers ();

            base.OnFinished ();
        }

        protected override void OnFailed (Error error, bool terminal = false)
        {
            UnregisterAllActionHandlers ();

            // Only the error is forwarded to the base.
            base.OnFailed (error);
        }

        protected virtual void Connect (ProductEndpoint endpoint)
        {
            Logger.I (string.Format ("endpoint: {0}", endpoint));

            endpoint.ConnectionStateChanged -= OnEndpointConnectionStateChanged;
            endpoint.ErrorOccurred -= OnEndpointError;

            endpoint.ConnectionStateChanged += OnEndpointConnectionStateChanged;
            endpoint.ErrorOccurred += OnEndpointError;

            // Discovery is stopped through the service locator before the connection attempt
            // begins.
            RENNONORLocator.Instance.Resolve<IProductManager> ().StopDiscovery ();

            Logger.D (string.Format ("Attempting to connect endpoint: {0}", endpoint));
            // A false return fails the task immediately with an IO code; a true return only means
            // the attempt started, and the result comes through the events.
            if (!endpoint.Connect ())
                OnFailed (new Error (GetType ().ToString (), Error.CODE.IO, "Could not connect endpoint."));
        }

        protected virtual void OnConnected (ProductEndpoint productEndpoint)
        {
            OnFinished ();
        }

        protected virtual void OnError (Error error)
        {
            // The wrapper keeps the inner error's code, falling back to IO when the error is null.
            OnFailed (new Error (GetType ().ToString (), error != null ? error.Code : Error.CODE.IO, string.Format ("Connection failed: {0}.", error)));
        }

        protected virtual void OnEndpointConnectionStateChanged (ProductEndpoint endpoint, CONNECTION_STATE previousState, CONNECTION_STATE newState)
        {
            Logger.I (string.Format ("endpoint: {0}, previousState: {1}, newState: {2}", endpoint, previousState, newState));

            if (newState == CONNECTION_STATE.CONNECTING)
                OnProgress (0.25f);
            else if (newState == CONNECTION_STATE.CONNECTED)
                OnConnected (endpoint);
        }

        protected virtual void OnEndpointError(ProductEndpoint endpoint, Error error)
        {
            Logger.E (string.Format ("endpoint: {0}, error: {1}", endpoint, error));

            // A USB open failure skips the retry budget and fails at once.
            if (error.Code == Error.CODE.FAILED_OPENING_USB_CONNECTION)
            {
                OnError (error);
                return;
            }

            if (RetriesRemaining > 0 && error.Code == Error.CODE.FAILED_CONNECT)
            {
                Thread.Sleep (250);
                Logger.E (string.Format ("RetriesRemaining: {0}", RetriesRemaining));
                RetriesRemaining--;

                // Restarting reruns the whole StartExecution path, including the 100 ms sleep and
                // the endpoint's current state checks.
                StartExecution ();
                return;
            }

            // The counter is reset before failing so a later run of this task starts with the full
            // three retries.
            RetriesRemaining = 3;
            OnError(error);
        }

        private void UnregisterAllActionHandlers ()
        {
            if (Endpoint != null)
            {
                Endpoint.ConnectionStateChanged -= OnEndpointConnectionStateChanged;
                Endpoint.ErrorOccurred -= OnEndpointError;
            }
        }
    }
}
