/*
 * Reads the battery voltage of an AirChattyProduct with one request and publishes it as an
 * AirChattyBatteryLevelSetting under the "setting" output. StartExecution only checks that a
 * "product" input exists before sending the voltage request. OnResponseReceived stores the reply's
 * millivolts in the setting and finishes. A missing product fails terminally without sending
 * anything.
 */
using System;

using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Air.IOMessages.Audiowise.OTA;
using RENNONOR.Core.Products.Air.Settings;

namespace RENNONOR.Core.Products.Air.Workflows.Tasks
{
    public class GetAirChattyBatteryLevelTask : IOMessageTask
    {
        #region Overrides

        /// <summary>
        /// Limits this read to a single attempt.
        /// </summary>
        public override int MaxAttempts { get { return 1; } }

        protected override void StartExecution()
        {
            var product = (AirChattyProduct)FirstInputMatchingKey("product");
            if (product != null)
            {
                // The product is not used beyond the null check, and the request carries no
                // arguments.
                SendMessage(new GetBatteryVoltagesOutgoingMessage());
            }
            else
            {
                var error = new Error(GetType().Name, Error.CODE.INCONSISTENT_STATE, "'Product' input is null.");
                Logger.W($"error: {error}");
                OnFailed(error, true);
            }
        }

        protected override void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            Logger.D($"receivedMsg: {receivedMsg.GetType().Name}");
            try
            {
                // Progress is reported at 0.75 as soon as a reply arrives, before the output is
                // stored and the task finishes.
                OnProgress(0.75f);
                var mesg = receivedMsg as GetBatteryVoltagesIncomingMessage;
                Logger.D($"Millivolts: {mesg.Millivolts}");
                Output["setting"] = new AirChattyBatteryLevelSetting(mesg.Millivolts);
                OnFinished();
            }
            catch (IndexOutOfRangeException e)
            {
                Logger.W($"Exception: {e}");
                var error = new Error(GetType().Name, Error.CODE.DEVICE_STATE, "'Product' input is null.");
                OnFailed(error, true);
            }
        }

        #endregion
    }
}
