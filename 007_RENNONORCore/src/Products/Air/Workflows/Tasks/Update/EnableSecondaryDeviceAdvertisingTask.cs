/*
 * Asks the device to enable secondary advertising by sending one
 * SetSecondaryAdvertisingEnabled(true) message, and finishes on any response. MP firmware skips
 * the send and finishes at once. While it waits, a handler on every endpoint fails the task
 * non-terminally if any endpoint leaves CONNECTED. A failed send also fails it non-terminally. The
 * leftImage and rightImage inputs pass through to the output, and a missing product fails the task
 * terminally.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Air.Endpoints;
using RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Air.Workflows.Tasks.Update
{
    public class EnableSecondaryDeviceAdvertisingTask : IOMessageTask
    {
        /// <summary>
        /// Set in StartExecution. The register and unregister helpers loop over its endpoints, so
        /// it must be set before either of them runs.
        /// </summary>
        AirPearlProduct Product { get;  set; }

        protected override void StartExecution()
        {
            Logger.D();

            Output["leftImage"] = FirstInputMatchingKey("leftImage");
            Output["rightImage"] = FirstInputMatchingKey("rightImage");
            Product = (AirPearlProduct)FirstInputMatchingKey("product");

            if (Product != null)
            {
                if (Product.IsFirmwareMP)
                {
                    Logger.I("Firmware is MP. Skipping task.");
                    OnFinished();
                    return;
                }

                // Removing before adding keeps a rerun from attaching the handler twice to the
                // same endpoint.
                UnregisterEventHandlers();
                RegisterEventHandlers();
                SendMessage(new SetSecondaryAdvertisingEnabledOutgoingMessage(true));
            }
            else
            {
                Error err = new Error(GetType().Name, Error.CODE.INCONSISTENT_STATE, "'product' WorkflowTask input is missing.");
                Logger.W($"error: {err}");
                OnFailed(err, true);
            }
        }

        protected override void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            // Any response finishes the task; its type is only logged and its content is not
            // checked.
            Logger.D("receivedMsg: " + receivedMsg.GetType().Name);
            UnregisterEventHandlers();
            OnFinished();
        }

        protected override void OnMessageFailed(OutgoingIOMessage sentMsg, Error err)
        {
            Logger.E($"sentMsg: {sentMsg.GetType().Name}, error: {err}");
            // Handlers are detached on every exit path so that later state changes no longer reach
            // this task.
            UnregisterEventHandlers();
            OnFailed(err, false);
        }

        void Device_ConnectionStateChanged(ProductEndpoint endpoint, CONNECTION_STATE previousState, CONNECTION_STATE newState)
        {
            // Only a drop from CONNECTED to any other state counts as a failure. Any other
            // transition is ignored.
            if (newState != CONNECTION_STATE.CONNECTED && previousState == CONNECTION_STATE.CONNECTED) // Unexpected disconnect...
            {
                UnregisterEventHandlers();
                Error err = new Error(GetType().Name, Error.CODE.UNEXPECTED_DISCONNECT, "Product unexpected disconnect");
                OnFailed(err, false);
            }
        }

        private void UnregisterEventHandlers()
        {
            foreach (ProductEndpoint endpoint in Product.Endpoints)
            {
                endpoint.ConnectionStateChanged -= Device_ConnectionStateChanged;
            }
        }

        private void RegisterEventHandlers()
        {
            foreach (ProductEndpoint endpoint in Product.Endpoints)
            {
                endpoint.ConnectionStateChanged += Device_ConnectionStateChanged;
            }
        }
    }
}
