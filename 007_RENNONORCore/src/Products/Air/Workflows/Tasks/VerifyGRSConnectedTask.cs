/*
 * Queries the device's GRS status, allowing up to three attempts. The task finishes unless the
 * status is DISCONNECTED, STANDALONE_RIGHT or UNKNOWN, and those three fail it terminally. MP
 * firmware skips the query and finishes at once, and a missing product input fails the task
 * terminally.
 */
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Air.IOMessages.Audiowise.OTA;
using RENNONOR.Core.Products.Workflows.Tasks;
using static RENNONOR.Core.Products.Air.IOMessages.Audiowise.OTA.Constants;

namespace RENNONOR.Core.Products.Air.Workflows.Tasks
{
    public class VerifyGRSConnectedTask : IOMessageTask
    {
        public override int MaxAttempts { get { return 3; } }

        protected override void StartExecution()
        {
            Logger.D();

            AirPearlProduct product = (AirPearlProduct)FirstInputMatchingKey("product");
            if (product != null)
            {
                if (product.IsFirmwareMP)
                {
                    Logger.I("Firmware is MP. Skipping task.");
                    OnFinished();
                    return;
                }

                SendMessage(new GetGRSStatusOutgoingMessage());
            }
            else
            {
                Error err = new Error(GetType().Name, Error.CODE.INCONSISTENT_STATE, "'Product' input is null.");
                Logger.W($"error: {err}");
                OnFailed(err, true);
            }
        }

        protected override void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            // The cast assumes the reply is a GetGRSStatusIncomingMessage, and any other type
            // throws.
            GRS_STATUS status = ((GetGRSStatusIncomingMessage)receivedMsg).Status;
            Logger.I($"status: {status}");
            // The check lists only failing values, so any status not named here counts as
            // verified.
            if (status == GRS_STATUS.DISCONNECTED || status == GRS_STATUS.STANDALONE_RIGHT || status == GRS_STATUS.UNKNOWN)
            {
                Error err = new Error(GetType().Name, Error.CODE.AIR_PEARL_INVALID_GRS_STATUS, "Failed to verify GRS status -- probably in standalone mode.");
                Logger.W($"error: {err}");
                OnFailed(err, true);
            } else
            {
                OnFinished();
            }
        }
    }
}
