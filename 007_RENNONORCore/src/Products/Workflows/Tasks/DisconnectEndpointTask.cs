/*
 * Disconnects the "endpoint" input and completes when the endpoint reports DISCONNECTED. Endpoints
 * that are neither CONNECTED nor CONNECTING finish at once as already disconnected. Endpoint
 * events drive the outcome, and OnFinished and OnFailed both detach the handlers first.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.Workflows.Tasks
{
	public class DisconnectEndpointTask : WorkflowTask
	{
		public override int MaxAttempts { get { return 1; } }

		ProductEndpoint Endpoint { get; set; }

		protected override void StartExecution ()
		{
			Logger.D ();

            ProductEndpoint endpoint = (ProductEndpoint)FirstInputMatchingKey ("endpoint");
			if (endpoint != null)
			{
				// Only these two states start a disconnect; DETACHED and every other state take
				// the already-disconnected path.
				if (endpoint.ConnectionState == CONNECTION_STATE.CONNECTED || endpoint.ConnectionState == CONNECTION_STATE.CONNECTING)
				{
					Endpoint = endpoint;

					// The handlers are added without a prior removal, which is sound here because
					// MaxAttempts is 1.
					endpoint.ConnectionStateChanged += OnEndpointConnectionStateChanged;
					endpoint.ErrorOccurred += OnEndpointError;

                    Logger.D (string.Format ("Attempting to disconnect endpoint: {0}", endpoint));
                    if (!endpoint.Disconnect ())
                        OnFailed (new Error (GetType ().ToString (), Error.CODE.IO, "Could not disconnect endpoint."), false);
				}
				else
				{
					Logger.I ("Endpoint already disconnected.");

					OnFinished ();
				}
			}
			else
			{
                Error err = new Error (GetType ().Name, Error.CODE.GENERIC, "No 'endpoint' input.");
				// A missing endpoint input is the only terminal failure in this task.
				OnFailed (err, true);
			}
		}

		protected override void OnFinished ()
		{
            UnregisterAllActionHandlers ();

            base.OnFinished ();
		}

        protected override void OnFailed (Error error, bool terminal)
        {
            UnregisterAllActionHandlers ();

            base.OnFailed (error, terminal);
		}

		private void OnEndpointConnectionStateChanged (ProductEndpoint endpoint, CONNECTION_STATE previousState, CONNECTION_STATE newState)
		{
            Logger.I (string.Format ("endpoint: {0}, previousState: {1}, newState: {2}", endpoint, previousState, newState));

			// DISCONNECTING only reports progress; DISCONNECTED completes the task.
			if (newState == CONNECTION_STATE.DISCONNECTING)
				OnProgress (0.25f);
			else if (newState == CONNECTION_STATE.DISCONNECTED)
				OnFinished ();
		}

		private void OnEndpointError (ProductEndpoint endpoint, Error error)
		{
            Logger.E (string.Format ("endpoint: {0}, error: {1}", endpoint, error));

            // Every endpoint error, whatever its code, fails the disconnect with an IO code and
            // keeps the original error in the message.
            OnFailed (new Error (GetType ().ToString (), Error.CODE.IO, string.Format ("Endpoint {0} disconnection failed: {1}.", endpoint.GetType (), error)), false);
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
