/*
 * Declares the two callback contracts that the GATT and LE scan callback objects forward to.
 * BLEDeviceManager implements the scan contract and passes itself to its BLEScanCallback.
 */
using System.Collections.Generic;

using RENNONOR.Android;
using Android.Bluetooth;
using Android.Bluetooth.LE;

namespace RENNONOR.Android.DependencyService.Platform
{
    public interface IGattCallbackHandler
    {
        void OnGattConnectionStateChange(BluetoothGatt gatt, GattStatus status, ProfileState newState);

        void OnGattServicesDiscovered(BluetoothGatt gatt, GattStatus status);

        void OnGattCharacteristicWrite(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status);

        void OnGattCharacteristicChanged(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic);

        void OnGattDescriptorWrite(BluetoothGatt gatt, BluetoothGattDescriptor descriptor, GattStatus status);

        void OnGattMtuChanged(BluetoothGatt gatt, int mtu, GattStatus status);
    }

    /// <summary>
    /// OnScanResult is where advertising data enters BLEDeviceManager. The batch and failure
    /// methods there only log.
    /// </summary>
    public interface IScanCallbackHandler
    {
        void OnScanResult(ScanCallbackType callbackType, ScanResult result);

        void OnBatchScanResults(IList<ScanResult> results);

        void OnScanFailed(ScanFailure errorCode);
    }
}
