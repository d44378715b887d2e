using System.IO;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Core.Products.Workflows.Tasks;
using Xamarin.Forms;

namespace RENNONOR.Core.Products.Halo.Workflows.Tasks.Update
{
    /// <summary>
    /// Hands the TX and RX firmware folders to the platform's desktop updater and maps its
    /// callbacks onto task progress, finish and failure. The updater takes the TX product first,
    /// whichever unit ("product" or "secondaryDevice") the update was started from; it loads its
    /// native library from "projectPathDirectory".
    /// </summary>
    public class RunUpdaterTask : WorkflowTask
    {
        /// <summary>
        /// Heavily weighted because flashing both units dominates the overall progress.
        /// </summary>
        public override float ProgressWeight => 10.0f;

        protected override double TimeoutInterval => 10 * 60 * 1000;

        private IDesktopUpdaterWrapper _updaterWrapper;

        protected override void StartExecution()
        {
            Logger.D();
            var product = (HaloProduct)FirstInputMatchingKey("product");
            var secondaryDevice = (HaloProduct)FirstInputMatchingKey("secondaryDevice");
            var pathTX = (string)FirstInputMatchingKey("txFWDirectory");
            var pathRX = (string)FirstInputMatchingKey("rxFWDirectory");
            var pathDirectory = (string)FirstInputMatchingKey("pathDirectory");
            var pathProject = (string)FirstInputMatchingKey("projectPathDirectory");

            var productIsTX = product is HaloXTXProduct || product is HaloPTXProduct;
            var txProduct = productIsTX ? product : secondaryDevice;
            var rxProduct = productIsTX ? secondaryDevice : product;

            Logger.D($"Images downloaded under {pathDirectory}");
            Logger.D("TX:");
            foreach (var file in Directory.GetFiles(pathTX))
            {
                Logger.D(file);
            }
            Logger.D("RX:");
            foreach (var file in Directory.GetFiles(pathRX))
            {
                Logger.D(file);
            }

            _updaterWrapper = DependencyService.Get<IDesktopUpdaterWrapper>(DependencyFetchTarget.NewInstance);
            _updaterWrapper.Updated = OnUpdaterWrapperProgress;
            _updaterWrapper.Completed = OnUpdaterWrapperCompleted;
            _updaterWrapper.Failed = OnUpdaterWrapperFailed;
            _updaterWrapper.Update(txProduct, rxProduct, pathTX, pathRX, pathProject);
        }

        private void OnUpdaterWrapperProgress(float percent)
        {
            OnProgress(percent, null);
        }

        private void OnUpdaterWrapperCompleted()
        {
            OnFinished();
        }

        private void OnUpdaterWrapperFailed(DesktopUpdaterStatus status)
        {
            var code = status switch
            {
                DesktopUpdaterStatus.TXNotConnectedError => Error.CODE.FW_TRANS_MINIMUM_NOT_PLUGGED,
                DesktopUpdaterStatus.RXNotConnectedError => Error.CODE.FW_RECV_MINIMUM_NOT_PLUGGED,
                // A unit whose bootloader did not come up is left in recovery mode: OLD is the
                // transmitter's, NEW the receiver's (the firmware update screen's recovery dialog).
                DesktopUpdaterStatus.MouseBootloaderLaunchFailed => Error.CODE.FW_RECOVERY_MODE_OLD,
                DesktopUpdaterStatus.ReceiverBootloaderLaunchFailed => Error.CODE.FW_RECOVERY_MODE_NEW,
                _ => Error.CODE.UNKNOWN,
            };
            OnFailed(new Error(GetType().Name, code, $"Desktop updater returned status: {status}."), false);
        }
    }
}
