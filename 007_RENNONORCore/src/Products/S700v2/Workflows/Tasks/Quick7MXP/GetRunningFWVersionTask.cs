/*
 * Reads the running MCU firmware version of a Quik7 MXP receiver and infers the hardware type from
 * its major number. For black and blue models, it rewrites the product's USB ID to the W or plain
 * variant. It then stores the version under runningFWVersion and finishes the task.
 */
using System;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.IOMessages.DIAG;
using RENNONOR.Core.Products.S700v2.IOMessages.DIAG;
using RENNONOR.Core.Products.S700v2.Quick7MXP;
using RENNONOR.Core.Products.S700v2.Settings;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.S700v2.Workflows.Tasks.Quick7MXP {
    public class GetRunningFWVersionTask : GetRunningFWVersionsTask {


        protected override void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg) {
            Logger.D("receivedMsg: " + receivedMsg.GetType().Name);
            OnProgress(0.75f);
            var getVersionMsg = receivedMsg as GetMCUVersionIncomingMessage;
            var version = GetVersion(getVersionMsg);
            var hardware = GetHardwareType(version);
            Logger.D($"Running FW version: {version} with hardware {hardware}");
            // Products other than the black and blue models keep their existing ProductIdentifier.
            switch (Product) {
                case Quik7MXPRXBlackProduct quik7MPPRXBlackProduct: Product.ProductIdentifier = hardware == QUICK7_HARDWARE.SKYWORKS ? USB_PID.QUIK7MXP_W_RX_BLACK_APP : USB_PID.QUIK7MXP_RX_BLACK_APP; break;
                case Quik7MXPRXBlueProduct quik7MPPRXBlueProduct: Product.ProductIdentifier = hardware == QUICK7_HARDWARE.SKYWORKS ? USB_PID.QUIK7MXP_W_RX_BLUE_APP : USB_PID.QUIK7MXP_RX_BLUE_APP; break;
            }
            Output["runningFWVersion"] = version;
            OnFinished();
        }


        /// <summary>
        /// With SKYWORKS_VERSION_NUMBER at 6, version 5.9 gives PIC_32 and 6.0 gives SKYWORKS.
        /// Minor and build numbers never change the result.
        /// </summary>
        protected virtual QUICK7_HARDWARE GetHardwareType(Version runningVersion) {
            // Check major number only
            return runningVersion.Major < Constants.SKYWORKS_VERSION_NUMBER ? QUICK7_HARDWARE.PIC_32 : QUICK7_HARDWARE.SKYWORKS;
        }
    }
}
