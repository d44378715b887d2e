/*
 * Forwards each Android BLE scan callback (failure, single result or batch of results) to the
 * IScanCallbackHandler given at construction, after first letting the base ScanCallback handle it.
 */
using System.Collections.Generic;

using Android.Bluetooth.LE;

namespace RENNONOR.Android.DependencyService.Platform
{
    public class BLEScanCallback : ScanCallback
    {
        /// <summary>
        /// Set only in the constructor; a null handler makes every callback throw
        /// NullReferenceException once the base call returns.
        /// </summary>
        IScanCallbackHandler CallbackHandler { get; set; }

        public BLEScanCallback(IScanCallbackHandler callbackHandler)
        {
            CallbackHandler = callbackHandler;
        }

        public override void OnScanFailed(ScanFailure errorCode)
        {
            base.OnScanFailed(errorCode);

            CallbackHandler.OnScanFailed(errorCode);
        }

        public override void OnScanResult(ScanCallbackType callbackType, ScanResult result)
        {
            base.OnScanResult(callbackType, result);

            CallbackHandler.OnScanResult(callbackType, result);
        }

        public override void OnBatchScanResults(IList<ScanResult> results)
        {
            base.OnBatchScanResults(results);

            CallbackHandler.OnBatchScanResults(results);
        }
    }
}
