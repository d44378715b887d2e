/*
 * Reads left and right battery levels from an AirPearlProduct and publishes them as a
 * BatteryLevelsSetting under "setting". The request depends on IsFirmwareMP. MP firmware is asked
 * for a voltage, which is converted to one percentage used for both sides; other firmware is asked
 * for separate left and right levels. An MP reading judged invalid fails non-terminally. On the
 * final attempt, the OnFailed override turns that failure into a success with both sides at 100%
 * and an analytics log.
 */
using System;

using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS;
using RENNONOR.Core.Products.Air.IOMessages.Audiowise.OTA;
using RENNONOR.Core.Products.Air.Settings;
using RENNONOR.Core.Analytics;

namespace RENNONOR.Core.Products.Air.Workflows.Tasks
{
    public class GetBatteryLevelsTask : IOMessageTask
    {
        /// <summary>
        /// Resolved from the locator on first use, inside OnFailed, so a task that never hits the
        /// invalid-level case never resolves it.
        /// </summary>
        private IAnalyticsLogger _analyticsLogger;

        #region Overrides

        /// <summary>
        /// Three attempts, which bounds how many invalid MP readings are seen before the 100%
        /// fallback applies.
        /// </summary>
        public override int MaxAttempts { get { return 3; } }

        protected override void StartExecution()
        {
            var product = (AirPearlProduct)FirstInputMatchingKey("product");
            if (product != null)
            {
                if (product.IsFirmwareMP)
                {
                    SendMessage(new GetBatteryVoltagesOutgoingMessage());
                }
                else // assuming is AWCS
                {
                    SendMessage(new GetBatteryLevelsOutgoingMessage());
                }
            }
            else
            {
                var error = new Error(GetType().Name, Error.CODE.INCONSISTENT_STATE, "'Product' input is null.");
                Logger.W($"error: {error}");
                OnFailed(error, true);
            }
        }

        /// <summary>
        /// Every failure from this task passes through here, including the null-product and
        /// unexpected-reply cases. Only AIR_PEARL_INVALID_BATTERY_LEVEL when AttemptCount equals
        /// MaxAttempts is intercepted; everything else goes to the base handler unchanged.
        /// </summary>
        protected override void OnFailed(Error error, bool terminal)
        {
            // Handle Air Pearl (MP) reporting 0% battery.
            if (error.Code == Error.CODE.AIR_PEARL_INVALID_BATTERY_LEVEL &&
                AttemptCount == MaxAttempts)
            {
                if (_analyticsLogger == null)
                {
                    _analyticsLogger = Locator.RENNONORLocator.Instance.Resolve<IAnalyticsLogger>();
                }

                _analyticsLogger.SendLog(
                    AnalyticsLogLevel.Info,
                    "AirPearlProduct: GetBatteryLevelsTask",
                    "OnFailed",
                    "AirPearl MP battery level invalid -- faking 100%");

                Logger.W($"AirPearl reported an invalid battery level {AttemptCount} times.  Pretending it's 100%.");

                // Both sides are set to 1f, the value the log calls 100%, and the task finishes
                // instead of failing.
                Output["setting"] = new BatteryLevelsSetting(1f, 1f);
                OnFinished();
                return;
            }

            base.OnFailed(error, terminal);
        }

        protected override void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            Logger.D($"receivedMsg: {receivedMsg.GetType().Name}");

            try
            {
                // Branching on the reply's exact runtime type lets one handler serve both request
                // kinds.
                if (receivedMsg.GetType() == typeof(GetBatteryVoltagesIncomingMessage))
                {
                    var mesg = receivedMsg as GetBatteryVoltagesIncomingMessage;
                    Logger.D($"Millivolts: {mesg.Millivolts}");
                    var percent = BatteryLevelsSetting.VoltageToPercentage(mesg.Millivolts);
                    Logger.D($"percent: {percent}");

                    // A reading of exactly 512 millivolts is rejected even if it converts to a
                    // non-zero percent, and so is any reading that converts to 0%. The false
                    // argument marks the failure as non-terminal.
                    if (mesg.Millivolts == 512 || percent == 0f)
                    {
                        OnFailed(new Error(GetType().Name, Error.CODE.AIR_PEARL_INVALID_BATTERY_LEVEL, "AirPearl reporting invalid battery level."), false);
                    }
                    else
                    {
                        Output["setting"] = new BatteryLevelsSetting(percent, percent);
                        OnFinished();
                    }
                }
                else if (receivedMsg.GetType() == typeof(GetBatteryLevelsIncomingMessage))
                {
                    OnProgress(0.75f);
                    var mesg = receivedMsg as GetBatteryLevelsIncomingMessage;
                    Logger.D($"Left serialized level: {mesg.LeftLevel}, Right serialized level: {mesg.RightLevel}");
                    // Left and right levels are passed through exactly as the reply reports them,
                    // with no conversion here.
                    Output["setting"] = new BatteryLevelsSetting(mesg.LeftLevel, mesg.RightLevel);
                    OnFinished();
                }
                else
                {
                    var error = new Error(GetType().Name, Error.CODE.INVALID_VALUE, "Unexpected response message type: " + receivedMsg.GetType().ToString());
                    OnFailed(error, true);
                }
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
