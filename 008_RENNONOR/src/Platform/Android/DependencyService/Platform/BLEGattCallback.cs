/*
 * Forwards Android GATT callbacks to an IGattCallbackHandler, so connection, service discovery,
 * characteristic, descriptor and MTU events reach the object that owns the connection. Each
 * forwarding override calls the base implementation first and then the matching handler method
 * with the same arguments. The PHY read and update callbacks go only to the base class and never
 * reach the handler.
 */
using Android.Bluetooth;
using Android.Bluetooth.LE;
using Android.Runtime;

namespace RENNONOR.Platform.Android.DependencyService.Platform
{
    public class BLEGattCallback : BluetoothGattCallback
    {
        /// <summary>
        /// Set once in the constructor and never null-checked, so a null handler makes every
        /// forwarding override throw.
        /// </summary>
        IGattCallbackHandler CallbackHandler { get; set; }

        public BLEGattCallback (IGattCallbackHandler callbackHandler)
        {
            CallbackHandler = callbackHandler;
        }

        public override void OnConnectionStateChange (BluetoothGatt gatt, GattStatus status, ProfileState newState)
        {
            base.OnConnectionStateChange (gatt, status, newState);

            CallbackHandler.OnGattConnectionStateChange (gatt, status, newState);
        }

        public override void OnServicesDiscovered (BluetoothGatt gatt, GattStatus status)
        {
            base.OnServicesDiscovered (gatt, status);

            CallbackHandler.OnGattServicesDiscovered (gatt, status);
        }

        public override void OnCharacteristicWrite (BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status)
        {
            base.OnCharacteristicWrite (gatt, characteristic, status);

            CallbackHandler.OnGattCharacteristicWrite (gatt, characteristic, status);
        }

        public override void OnCharacteristicChanged (BluetoothGatt gatt, BluetoothGattCharacteristic characteristic)
        {
            base.OnCharacteristicChanged (gatt, characteristic);

            CallbackHandler.OnGattCharacteristicChanged (gatt, characteristic);
        }

        public override void OnDescriptorWrite (BluetoothGatt gatt, BluetoothGattDescriptor descriptor, [GeneratedEnum] GattStatus status)
        {
 	        base.OnDescriptorWrite (gatt, descriptor, status);

            CallbackHandler.OnGattDescriptorWrite (gatt, descriptor, status);
        }

        public override void OnMtuChanged (BluetoothGatt gatt, int mtu, [GeneratedEnum] GattStatus status)
        {
 	        base.OnMtuChanged (gatt, mtu, status);

            CallbackHandler.OnGattMtuChanged (gatt, mtu, status);
        }

        /// <summary>
        /// PHY reports stop here, so the handler never learns of PHY values or changes.
        /// </summary>
        public override void OnPhyRead (BluetoothGatt gatt, [GeneratedEnum] ScanSettingsPhy txPhy, [GeneratedEnum] ScanSettingsPhy rxPhy, [GeneratedEnum] GattStatus status)
        {
 	        base.OnPhyRead (gatt, txPhy, rxPhy, status);
        }

        public override void OnPhyUpdate (BluetoothGatt gatt, [GeneratedEnum] ScanSettingsPhy txPhy, [GeneratedEnum] ScanSettingsPhy rxPhy, [GeneratedEnum] GattStatus status)
        {
 	        base.OnPhyUpdate (gatt, txPhy, rxPhy, status);
        }
    }
}
