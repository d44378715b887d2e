/*
 * Asks the device for its MCU version and uses it to decide whether an AirPearlProduct runs MP or
 * AWCS firmware. The answer is stored in IsFirmwareMP and the version under "runningMCUVersion".
 * An all-zero version fails as invalid, and a Major of 0 means MP. Any other Major means AWCS,
 * which also requires the connected device to offer channel 1; the AWCS version is rebuilt with
 * its fourth field moved into Release. Other Air tasks read IsFirmwareMP to choose or skip their
 * requests, so their branching depends on this task having run first.
 */
using System;
using System.Linq;

using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.Air.IOMessages.Audiowise.OTA;

namespace RENNONOR.Core.Products.Air.Workflows.Tasks
{
    public class GetMCUVersionTask : IOMessageTask
    {
        #region Overrides

        /// <summary>
        /// Allows up to five attempts for this read.
        /// </summary>
        public override int MaxAttempts { get { return 5; } }

        protected override void StartExecution()
        {
            // The product input is not checked here. It is read and null-checked only when the
            // reply arrives, so a missing product still costs one request.
            SendMessage(new GetMCUVersionOutgoingMessage());
        }

        protected override void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            Logger.D($"receivedMsg: {receivedMsg}");
            OnProgress(0.75f);
            var product = (Product)FirstInputMatchingKey("product");
            if (product != null)
            {
                var v = ((GetMCUVersionIncomingMessage)receivedMsg).Version;
                Logger.D($"MCU version: {v}");
                if (v.Major != 0 || v.Minor != 0 || v.Release != 0 || v.Optional != 0)
                {
                    if (v.Major == 0)
                    {
                        Logger.I("Firmware is MP.");
                        Output["runningMCUVersion"] = v;
                        // For a product that is not an AirPearlProduct, the version is still
                        // output but no flag is set.
                        if (product is AirPearlProduct)
                        {
                            (product as AirPearlProduct).IsFirmwareMP = true;
                        }
                    }
                    else
                    {
                        var device = product.ConnectedEndpoint.ConnectedDevice;

                        Logger.D($"device.AvailableChannels: {device.AvailableChannels}");
                        foreach (var c in device.AvailableChannels)
                        {
                            Logger.D($"channel: {c}");
                        }
                        // Channel 1 is the one the log line names as the CS channel. Without it,
                        // an AWCS version is rejected with a terminal missing-service error.
                        if (!device.AvailableChannels.Contains(1))
                        {
                            Logger.D("!device.AvailableChannels.Contains((int)AW_CHANNEL.CS)");
                            var strErr = "MCU version indicates AWCS support, but AWCS service is missing!";
                            Logger.W(strErr);
                            var error = new Error(GetType().Name, Error.CODE.AIR_PEARL_MISSING_GATT_SERVICE, strErr);
                            Logger.W($"error: {error}");
                            OnFailed(error, true);
                            return;
                        }
                        else
                        {
                            // For some reason MCU to APP FW X.Y.Z Release packet comes with index 3 = Release instead of index 4
                            Version appFWVersion = new Version { Major = v.Major, Minor = v.Minor, Release = v.Optional, Optional = 0 };
                            Output["runningMCUVersion"] = appFWVersion;
                            if (product is AirPearlProduct)
                            {
                                Logger.D("device.AvailableChannels.Contains((int)AW_CHANNEL.CS)");
                                Logger.I("Firmware is AWCS.");
                                (product as AirPearlProduct).IsFirmwareMP = false;
                            }
                        }
                    }
                }
                else
                {
                    var error = new Error(GetType().Name, Error.CODE.INVALID_VALUE, "Invalid version.");
                    OnFailed(error, true);
                    return;
                }
                // This runs only when no failure was reported in the branches above.
                OnFinished();
            }
            else
            {
                var error = new Error(GetType().Name, Error.CODE.INCONSISTENT_STATE, "'Product' input is null.");
                Logger.W($"error: {error}");
                OnFailed(error, true);
            }
        }

        #endregion
    }
}
