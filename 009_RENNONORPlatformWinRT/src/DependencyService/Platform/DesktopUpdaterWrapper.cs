/*
 * Runs a two-stage firmware update through a native firmware-communication object built for each
 * product identifier: the transmitter product first, then the receiver. Update stores its
 * arguments, resets the run flags and progress, and starts an asynchronous chain that detaches and
 * disconnects both products before starting the TX stage. Both stages report through one status
 * callback and one log callback. These tell the stages apart by product id and drive one progress
 * value, with TX covering 0 to 0.5 and RX covering 0.5 to 1. TX finishing starts RX once, RX
 * finishing raises Completed once, and any error raises Failed once, after which later callbacks
 * are ignored.
 */
using System;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Platform.WinRT.DependencyService.Platform
{
    public class DesktopUpdaterWrapper : IDesktopUpdaterWrapper
    {
        private const string DLL_NAME = "RENNONOR.Native.Updater.Windows.dll";

        private Product _txProduct;
        private Product _rxProduct;
        private string _txFWDirectoryPath;
        private string _rxFWDirectoryPath;
        private string _pwd;

        /// <summary>
        /// Created in BeginTXUpdate and BeginRXUpdate and disposed together by
        /// ClearHaloUpdateLibrary on completion or failure; the RX one stays null until TX has
        /// finished.
        /// </summary>
        private DesktopUpdateGlue.FirmwareCommunication _txFWComm = null;
        private DesktopUpdateGlue.FirmwareCommunication _rxFWComm = null;

        /// <summary>
        /// One-shot guards that only Update resets: the RX start, completion and failure each
        /// happen at most once per run, and once the failure flag is set, both callbacks drop every
        /// later report.
        /// </summary>
        private bool _isHaloRXStarted = false;
        private bool _isHaloUpdateFinished = false;
        private bool _isHaloUpdateFailed = false;
        private float _currentProgress = 0f;
        /// <summary>
        /// Combined progress sent through Updated, with TX mapped to 0..0.5 and RX to 0.5..1; the
        /// Finished checks compare against these bounds.
        /// </summary>
        private float _trackProgress = 0f;

        public Action<float> Updated { get; set; }

        public Action Completed { get; set; }

        public Action<DesktopUpdaterStatus> Failed { get; set; }

        /// <summary>
        /// Returns after the products have been detached and disconnected synchronously; the rest
        /// runs in the background, and its outcome arrives only through Updated, Completed and
        /// Failed.
        /// </summary>
        public void Update(Product txProduct, Product rxProduct, string txFWDirectoryPath, string rxFWDirectoryPath, string fullPath)
        {
            _txProduct = txProduct;
            _rxProduct = rxProduct;
            _txFWDirectoryPath = txFWDirectoryPath;
            _rxFWDirectoryPath = rxFWDirectoryPath;
            _pwd = fullPath;

            _isHaloRXStarted = false;
            _isHaloUpdateFinished = false;
            _isHaloUpdateFailed = false;
            _currentProgress = 0;
            _trackProgress = 0;

            BeginUpdate();
        }

        /// <summary>
        /// Needs the products set by Update; with null products, these member accesses throw
        /// NullReferenceException.
        /// </summary>
        public void UnregisterIODeviceEventHandlers()
        {
            Logger.T();

            _txProduct.ApplicationEndpoint.ConnectionStateChanged = null;
            _txProduct.BootloaderEndpoint.ConnectionStateChanged = null;

            _rxProduct.ApplicationEndpoint.ConnectionStateChanged = null;
            _rxProduct.BootloaderEndpoint.ConnectionStateChanged = null;

            // Only a product whose connected endpoint reports CONNECTED has both endpoints
            // disconnected and is unloaded; a product in any other state is left as is.
            if (_txProduct.ConnectedEndpoint.ConnectionState == CONNECTION_STATE.CONNECTED)
            {
                _txProduct.ApplicationEndpoint.Disconnect();
                _txProduct.BootloaderEndpoint.Disconnect();
                _txProduct.Unload();
            }

            if (_rxProduct.ConnectedEndpoint.ConnectionState == CONNECTION_STATE.CONNECTED)
            {
                _rxProduct.ApplicationEndpoint.Disconnect();
                _rxProduct.BootloaderEndpoint.Disconnect();
                _rxProduct.Unload();
            }
        }

        private async void BeginUpdate()
        {
            Logger.T();

            UnregisterIODeviceEventHandlers();
            await Task.Delay(1000);
            await BeginTXUpdate();
        }

        private async Task BeginTXUpdate()
        {
            Logger.I("Beginning TX update...");
            Logger.I("TX directory path: " + _txFWDirectoryPath);

            // Built from the library name, the working path and the TX product identifier cast to
            // int; that int is the pid later matched in the callbacks.
            _txFWComm = new DesktopUpdateGlue.FirmwareCommunication(DLL_NAME, _pwd, (int)_txProduct.ProductIdentifier);

            await Task.Delay(1000);
            await _txFWComm.OnDeviceConnected();

            await Task.Delay(1000);
            _txFWComm.StartFirmwareUpdate(_txFWDirectoryPath, FirmwareUpdateStatusCallback, FirmwareUpdateLogCallback);
        }

        private async Task BeginRXUpdate()
        {
            Logger.I("Beginning RX update...");
            Logger.I("RX directory path: " + _rxFWDirectoryPath);

            _rxFWComm = new DesktopUpdateGlue.FirmwareCommunication(DLL_NAME, _pwd, (int)_rxProduct.ProductIdentifier);

            await Task.Delay(1000);
            await _rxFWComm.OnDeviceConnected();

            await Task.Delay(1000);
            if (_rxFWComm != null)
            {
                _rxFWComm.StartFirmwareUpdate(_rxFWDirectoryPath, FirmwareUpdateStatusCallback, FirmwareUpdateLogCallback);
            }
        }

        /// <summary>
        /// Zeroes the tracked progress and disposes both communication objects before raising
        /// Completed, so handlers run after the native objects are released.
        /// </summary>
        private void OnCompleted()
        {
            Logger.D();
            _trackProgress = 0;
            ClearHaloUpdateLibrary();
            Completed?.Invoke();
        }

        /// <summary>
        /// Only the first failure of a run is reported; later calls do nothing. A pid equal to the
        /// RX identifier counts as a receiver failure, and any other pid counts as a mouse failure.
        /// Error 2 selects the bootloader-launch status, while any other value, including the
        /// default -1, selects the firmware-update status.
        /// </summary>
        private void OnFailed(int pid, DesktopUpdateGlue.FirmwareUpdateResult result, int error = -1)
        {
            if (!_isHaloUpdateFailed)
            {
                _isHaloUpdateFailed = true;
                ClearHaloUpdateLibrary();

                if (IsHaloRX(pid))
                {
                    //receiver fail.
                    if (error == 2)
                        //bootloader launch failed

                        Failed?.Invoke(DesktopUpdaterStatus.ReceiverBootloaderLaunchFailed);
                    else
                        Failed?.Invoke(DesktopUpdaterStatus.ReceiverFirmwareUpdateFailed);
                }
                else
                {
                    //mouse fail.
                    if (error == 2)
                        //bootloader launch failed
                        Failed?.Invoke(DesktopUpdaterStatus.MouseBootloaderLaunchFailed);
                    else
                        Failed?.Invoke(DesktopUpdaterStatus.MouseFirmwareUpdateFailed);
                }
            }
        }

        /// <summary>
        /// Converts a 0..100 percentage to the shared scale: TX 40 gives 0.4 / 2 = 0.2, and RX 40
        /// gives 0.2 + 0.5 = 0.7. Any pid other than the TX identifier is treated as RX.
        /// </summary>
        private void OnProgressed(int pid, int progress)
        {
            var p = progress / 100f;
            if (pid == (int)_txProduct.ProductIdentifier)
            {
                _currentProgress = p / 2;
                _trackProgress = p / 2;
                Updated?.Invoke(_trackProgress);
            }
            else
            {
                _trackProgress = p / 2 + 0.5f;
                Updated?.Invoke(_trackProgress);
            }
        }

        private void ClearHaloUpdateLibrary()
        {
            _currentProgress = 0;

            _txFWComm?.Dispose();
            _rxFWComm?.Dispose();
        }

        private bool IsHaloRX(int pid)
        {
            return (int)_rxProduct.ProductIdentifier == pid;
        }

        private async void FirmwareUpdateStatusCallback(int pid, DesktopUpdateGlue.FirmwareUpdateState state, DesktopUpdateGlue.FirmwareUpdateResult result, int value)
        {
            Logger.T();

            if (_isHaloUpdateFailed) return;

            if (state == DesktopUpdateGlue.FirmwareUpdateState.Progressing)
                OnProgressed(pid, value);
            else if (state == DesktopUpdateGlue.FirmwareUpdateState.Finished)
            {
                // A TX Finished counts only once TX progress has reached 100 (tracked value 0.5);
                // an earlier TX Finished matches neither branch and is ignored.
                if (pid == (int)_txProduct.ProductIdentifier && _trackProgress >= 0.5f)
                {
                    Logger.D("TX finished.");
                    if (!_isHaloRXStarted)
                    {
                        // The flag is set before the await, so a repeated TX Finished that arrives
                        // while RX is starting does not start RX again.
                        _isHaloRXStarted = true;
                        await BeginRXUpdate();
                    }
                }
                else if (pid == (int)_rxProduct.ProductIdentifier)
                {
                    Logger.D("RX finished.");
                    // Completion needs RX progress of 100, which gives a tracked value of 1; an
                    // earlier RX Finished is logged but changes nothing.
                    if (!_isHaloUpdateFinished && _trackProgress >= 1)
                    {
                        _isHaloUpdateFinished = true;
                        OnCompleted();
                    }
                }
            }
            else if (state == DesktopUpdateGlue.FirmwareUpdateState.Error)
            {
                Logger.E($"error: {value}");
                // The reported value becomes the error code, so a value of 2 yields a
                // bootloader-launch status.
                OnFailed(pid, result, value);
            }
            else
            {
                Logger.E("Unknown state.");
                OnFailed(pid, result);
            }
        }

        /// <summary>
        /// Scans native log lines: any line containing FAILED fails the run, and it counts as a
        /// bootloader failure when it also contains NOT_CONNECTED. Exceptions are swallowed,
        /// including one from a null log line or from a Failed handler invoked through OnFailed.
        /// </summary>
        private void FirmwareUpdateLogCallback(int pid, string log)
        {
            if (!_isHaloUpdateFailed)
            {
                try
                {
                    Logger.D(log);

                    if (log.Contains("FAILED"))
                    {
                        if (log.Contains("NOT_CONNECTED"))
                            OnFailed(pid, DesktopUpdateGlue.FirmwareUpdateResult.DeviceNotConnected, 2); //bootloader not start.
                        else
                            OnFailed(pid, DesktopUpdateGlue.FirmwareUpdateResult.UnknownError);
                    }
                }
                catch { }
            }
        }
    }
}
