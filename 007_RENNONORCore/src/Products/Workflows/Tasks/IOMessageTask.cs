using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.IOMessages;

namespace RENNONOR.Core.Products.Workflows.Tasks
{
    /// <summary>
    /// A task that talks to the product through IO messages. SendMessage sends to the "endpoint"
    /// static input when there is one, otherwise to the connected endpoint of the "product" input;
    /// each message's response or failure comes back through OnResponseReceived or
    /// OnMessageFailed.
    /// </summary>
    public abstract class IOMessageTask : WorkflowTask
    {
        protected IOMessageTask() : base()
        {
        }

        /// <summary>
        /// Returns the error when the message could not be queued, or null. Such a message fails
        /// the running task at once (no callback follows, so it would otherwise wait out its
        /// timeout); a task that sends several fails once.
        /// </summary>
        protected Error SendMessage(OutgoingIOMessage msg)
        {
            ProductEndpoint endpoint = null;
            if (StaticInput.ContainsKey("endpoint") && StaticInput["endpoint"] != null)
            {
                endpoint = (ProductEndpoint)StaticInput["endpoint"];
            }
            else
            {
                var product = (Product)FirstInputMatchingKey("product");
                if (product != null)
                {
                    endpoint = product.ConnectedEndpoint;
                }
            }

            if (endpoint == null)
            {
                var noEndpointError = new Error(GetType().Name, Error.CODE.NOT_CONNECTED, "No endpoint to send the message to.");
                Logger.E(string.Format("msg: {0}, error: {1}", msg, noEndpointError));
                if (State == STATE.RUNNING) OnFailed(noEndpointError);
                return noEndpointError;
            }

            msg.ResponseReceived = OnMessageResponse;
            msg.Failed = OnMessageFailure;

            Error error = endpoint.SendMessage(msg);
            if (error != null)
            {
                Logger.E(string.Format("msg: {0}, error: {1}", msg, error));
                if (State == STATE.RUNNING) OnFailed(error);
            }
            return error;
        }

        /// <summary>
        /// By default a response finishes the task.
        /// </summary>
        protected virtual void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            Logger.D("receivedMsg: " + receivedMsg.GetType().Name);
            OnFinished();
        }

        /// <summary>
        /// By default a failed message fails the task (not critically, so the workflow may retry it).
        /// </summary>
        protected virtual void OnMessageFailed(OutgoingIOMessage sentMsg, Error err)
        {
            Logger.E(string.Format("sentMsg: {0}, error: {1}", sentMsg.GetType().Name, err));
            OnFailed(err);
        }

        void OnMessageResponse(ProductEndpoint endpoint, OutgoingIOMessage sentMsg, IncomingIOMessage receivedMsg)
        {
            OnResponseReceived(receivedMsg, sentMsg);
        }

        void OnMessageFailure(ProductEndpoint endpoint, OutgoingIOMessage sentMsg, Error err)
        {
            OnMessageFailed(sentMsg, err);
        }
    }
}
