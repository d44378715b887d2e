/*
 * Runs the platform's native desktop updater over both Flagship devices. It reads the TX and RX
 * products and the two extracted firmware directories from its inputs, and logs the files in each
 * directory. It then starts an IDesktopUpdaterWrapper and turns the wrapper's progress, completion
 * and failure callbacks into this task's OnProgress, OnFinished and OnFailed.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Workflows.Tasks;
using Xamarin.Forms;
using System.IO;

namespace RENNONOR.Core.Products.Flagship.Workflows.Tasks.Update
{
    class RunNativeUpdaterTask : WorkflowTask
    {
        public override float ProgressWeight => 10.0f;//This may take a while

        /// <summary>
        /// The timeout value is 10 * 60 * 1000 = 600000.
        /// </summary>
        protected override double TimeoutInterval => 10 * 60 * 1000;//arbitrary 10 minutes

        private IDesktopUpdaterWrapper _updaterWrapper;

        protected override void StartExecution()
        {
            Logger.D();
            var txProduct = (Flagship.FlagshipTXProduct)FirstInputMatchingKey("txProduct");
            var rxProduct = (Flagship.FlagshipRXProduct)FirstInputMatchingKey("rxProduct");
            var pathTX = (string)FirstInputMatchingKey("txFWDirectory");
            var pathRX = (string)FirstInputMatchingKey("rxFWDirectory");
            var pathProject = (string)FirstInputMatchingKey("projectPathDirectory");


            Logger.D("TX:");
            // Directory.GetFiles lists only top-level files, so files in subfolders of the
            // extracted archives are not logged.
            foreach (var file in Directory.GetFiles(pathTX))
            {
                Logger.D(file);
            }
            Logger.D("RX:");
            foreach (var file in Directory.GetFiles(pathRX))
            {
                Logger.D(file);
            }

            // NewInstance gives this task its own wrapper rather than a shared one. The callbacks
            // are assigned before Update so that none of the wrapper's reports are missed.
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
            // Any failure status from the updater becomes an UNKNOWN error carrying the status
            // text, and false is passed to OnFailed.
            OnFailed(new Error(GetType().Name, Error.CODE.UNKNOWN, $"Native updater returned status: {status}."), false);
        }
    }
}
