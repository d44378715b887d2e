/*
 * Works out which of an AirPearl product's two endpoints is the left device and which is the right
 * one, and passes the firmware images through unchanged. StartExecution copies the "leftImage" and
 * "rightImage" inputs to Output, watches every endpoint for disconnection, and sends one GRS
 * status request. OnResponseReceived maps the endpoints' connected devices to "leftAWDevice" and
 * "rightAWDevice". A failed send or an unexpected disconnect fails the task instead. Every exit
 * path removes the connection handlers before finishing or failing.
 */
using Xamarin.Forms;
using System.Timers;
using RENNONOR.Core.Products.Air.IOMessages.Audiowise;
using RENNONOR.Core.Products.Air.IOMessages.Audiowise.OTA;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.Air.Workflows.Tasks.Update
{
	public class GetLeftRightTask: IOMessageTask
	{
		private AirPearlProduct Product { get; set; }

		public override float ProgressWeight
		{
			get
			{
				return 1;
			}
		}

		public override int MaxAttempts 
		{
			get
			{
				return 3;
			}
		}

		protected override double TimeoutInterval
		{
			get
			{
				return 15000;
			}
		}

		protected override void StartExecution()
		{
            Logger.D();
            Output["leftImage"] = FirstInputMatchingKey("leftImage");
            Output["rightImage"] = FirstInputMatchingKey("rightImage");
            // The cast requires the "product" input to be an AirPearlProduct, and the handler
            // registration below iterates its Endpoints.
            this.Product = (AirPearlProduct)FirstInputMatchingKey("product");
            // Removing the handlers before adding them keeps a repeated start from subscribing the
            // same handler twice on one endpoint.
            this.UnregisterEventHandlers();
            this.RegisterEventHandlers();
            this.SendMessage(new GetGRSStatusOutgoingMessage());
        }

        protected override void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            var grsStatusMsg = (GetGRSStatusIncomingMessage)receivedMsg;
            // The test differs by platform: on iOS any nonzero PrimarySecondary value means
            // Endpoint1 is left, while elsewhere only the PRIMARY constant does.
            if (GlobalState.Instance.NativePlatform == NATIVE_PLATFORM.IOS
                ? grsStatusMsg.PrimarySecondary != 0
                : grsStatusMsg.PrimarySecondary == IOMessages.Audiowise.OTA.Constants.GRS_STATUS_PRIMARY_SECONDARY.PRIMARY)
            {
                Logger.D("Endpoint1 is left.");
                Output["leftAWDevice"] = this.Product.Endpoint1.ConnectedDevice;
                Output["rightAWDevice"] = this.Product.Endpoint2.ConnectedDevice;
            }
            else
            {
                Logger.D("Endpoint1 is right.");
                Output["leftAWDevice"] = this.Product.Endpoint2.ConnectedDevice;
                Output["rightAWDevice"] = this.Product.Endpoint1.ConnectedDevice;
            }
            UnregisterEventHandlers();
            OnFinished();
        }


        protected override void OnMessageFailed(OutgoingIOMessage sentMsg, Error err)
        {
            UnregisterEventHandlers();
            OnFailed(err);
        }




        private void Device_ConnectionStateChanged(ProductEndpoint endpoint, CONNECTION_STATE previousState, CONNECTION_STATE newState)
        {
            // Only a CONNECTED to NOT_CONNECTED transition fails the task; any other state change
            // is ignored.
            if (newState == CONNECTION_STATE.NOT_CONNECTED && previousState == CONNECTION_STATE.CONNECTED)
            {
                this.UnregisterEventHandlers();
                Error err = new Error(GetType().Name, Error.CODE.UNEXPECTED_DISCONNECT, "Product unexpected disconnect");
                OnFailed(err);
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
