/*
 * Receives the BLE scan outcomes that BLEScanCallback forwards: single results, batched results
 * and scan failures.
 */
using System.Collections.Generic;

using Android.Bluetooth.LE;

namespace RENNONOR.Platform.Android.DependencyService.Platform
{
    public interface IScanCallbackHandler
    {
        void OnScanResult(ScanCallbackType callbackType, ScanResult result);
        void OnBatchScanResults(IList<ScanResult> results);
        void OnScanFailed(ScanFailure errorCode);
    }
}
