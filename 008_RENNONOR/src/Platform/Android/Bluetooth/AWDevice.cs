/*
 * Wraps a BLE device so callers can ask Android to change the GATT connection priority. Each
 * request method passes one GattConnectionPriority level to the device's BluetoothGatt and logs a
 * warning, rather than throwing, when Android rejects the request.
 */
using Java.Lang;
using System.Collections.Generic;
using Android.Bluetooth;

using RENNONOR.Core;
using RENNONOR.Platform.Android.DependencyService.Platform;

namespace RENNONOR.Platform.Android.Bluetooth
{
	public class AWDevice : BLEDevice
	{
		// Constructors
		public AWDevice(Dictionary<string, object> configuration) : base(configuration)
		{
			Logger.T();
		}
		// Public accessors
		public BluetoothGatt Gatt => base.Gatt;
		public virtual BluetoothGattCharacteristic TXCharacteristicOTA => ChannelTXCharacteristics[0]; // Main Channel
		// Public interface
		public void RequestConnectionPriorityBalanced()
		{
			// RequestConnectionPriority returns false when Android does not accept the request.
			// The result is only logged, and the method returns void, so callers cannot tell
			// whether the new priority took effect.
			if (!Gatt.RequestConnectionPriority(global::Android.Bluetooth.GattConnectionPriority.Balanced))
			{
				Logger.W("Failed to set GATT connection priority to 'Balanced'.");
			}
		}

		public void RequestConnectionPriorityHigh()
		{
			if (!Gatt.RequestConnectionPriority(global::Android.Bluetooth.GattConnectionPriority.High))
			{
				Logger.W("Failed to set GATT connection priority to 'High'.");
			}
		}

		public void RequestConnectionPriorityLowPower()
		{
			if (!Gatt.RequestConnectionPriority(global::Android.Bluetooth.GattConnectionPriority.LowPower))
			{
				Logger.W("Failed to set GATT connection priority to 'LowPower'.");
			}
		}
	}
}
