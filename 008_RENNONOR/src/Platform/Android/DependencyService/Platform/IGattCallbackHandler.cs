/*
 * Receives the events of a GATT client connection: connection-state changes, service discovery,
 * characteristic writes, characteristic change notifications, descriptor writes and MTU changes.
 * Each call carries the BluetoothGatt it concerns, and most also carry a status.
 */
using Android.Bluetooth;
using Android.Runtime;

namespace RENNONOR.Platform.Android.DependencyService.Platform
{
    public interface IGattCallbackHandler
    {
        void OnGattConnectionStateChange(BluetoothGatt gatt, [GeneratedEnum] GattStatus status, [GeneratedEnum] ProfileState newState);
        void OnGattServicesDiscovered(BluetoothGatt gatt, [GeneratedEnum] GattStatus status);
        void OnGattCharacteristicWrite(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, [GeneratedEnum] GattStatus status);
        void OnGattCharacteristicChanged(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic);
        void OnGattDescriptorWrite(BluetoothGatt gatt, BluetoothGattDescriptor descriptor, [GeneratedEnum] GattStatus status);
        void OnGattMtuChanged(BluetoothGatt gatt, int mtu, [GeneratedEnum] GattStatus status);
    }
}
