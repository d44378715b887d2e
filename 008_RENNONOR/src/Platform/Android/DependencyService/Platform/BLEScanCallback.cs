/*
 * Adapts Android's ScanCallback to an IScanCallbackHandler. Each of the three scan callbacks first
 * runs the base implementation, then passes the same arguments unchanged to the handler supplied
 * at construction.
 */
using System.Collections.Generic;

using Android.Bluetooth.LE;
using Android.Runtime;

namespace RENNONOR.Platform.Android.DependencyService.Platform
{
    public class BLEScanCallback : ScanCallback
    {
        /// <summary>
        /// Set once in the constructor; the private setter keeps the same handler for the
        /// callback's whole lifetime.
        /// </summary>
        private IScanCallbackHandler CallbackHandler { get; set; }

        public BLEScanCallback(IScanCallbackHandler callbackHandler)
        {
            this.CallbackHandler = callbackHandler;
        }

        public override void OnScanFailed([GeneratedEnum] ScanFailure errorCode)
        {
            base.OnScanFailed(errorCode);
            this.CallbackHandler.OnScanFailed(errorCode);
        }

        public override void OnScanResult([GeneratedEnum] ScanCallbackType callbackType, ScanResult result)
        {
            base.OnScanResult(callbackType, result);
            this.CallbackHandler.OnScanResult(callbackType, result);
        }

        public override void OnBatchScanResults(IList<ScanResult> results)
        {
            base.OnBatchScanResults(results);
            this.CallbackHandler.OnBatchScanResults(results);
        }
    }
}
