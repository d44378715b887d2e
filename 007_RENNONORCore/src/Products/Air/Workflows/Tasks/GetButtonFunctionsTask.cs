/*
 * Reads the ten button-gesture assignments from an AirPearlProduct and publishes them as a
 * ButtonFunctionsSetting. After a fixed half-second pause, the task checks the product. MP
 * firmware finishes at once with no output; otherwise one button-config request is sent. The
 * reply's gesture values are copied into the setting in the same left-then-right order
 * ApplySettingTask uses to write them.
 */
using System;
using System.Threading;

using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS;
using RENNONOR.Core.Products.Air.Settings;

namespace RENNONOR.Core.Products.Air.Workflows.Tasks
{
    public class GetButtonFunctionsTask : IOMessageTask
    {
        #region Overrides

        /// <summary>
        /// Limits this read to a single attempt.
        /// </summary>
        public override int MaxAttempts { get { return 1; } }

        protected override void StartExecution()
        {
            // Blocks the calling thread for 500 ms before anything else. Every path pays that
            // delay, including the MP skip and the null-product failure.
            Thread.Sleep(500);

            var product = (AirPearlProduct)FirstInputMatchingKey("product");
            if (product != null)
            {
                if (product.IsFirmwareMP)
                {
                    Logger.I("Firmware is MP. Skipping task.");
                    OnFinished();
                    return;
                }
                SendMessage(new GetButtonConfigOutgoingMessage());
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
            try
            {
                Logger.D($"receivedMsg: {receivedMsg}");
                OnProgress(0.75f);
                var mesg = receivedMsg as GetButtonConfigIncomingMessage;
                Output["setting"] = new ButtonFunctionsSetting(mesg.LeftSinglePress, mesg.LeftDoublePress, mesg.LeftTripplePress,
                        mesg.LeftHold2Seconds, mesg.LeftDoublePressThenLongHold, mesg.RightSinglePress, mesg.RightDoublePress,
                        mesg.RightTripplePress, mesg.RightHold2Seconds, mesg.RightDoublePressThenLongHold);
                OnFinished();
            }
            catch (IndexOutOfRangeException e)
            {
                Logger.E($"{e}");
                // A second 500 ms block runs before the terminal failure is reported.
                Thread.Sleep(500);
                var error = new Error(GetType().Name, Error.CODE.INVALID_VALUE, "'receivedMsg'is null.");
                Logger.W($"error: {error}");
                OnFailed(error, true);
            }
        }

        #endregion
    }
}
