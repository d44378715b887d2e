/*
 * Relays Android's GATT client callbacks to an IGattCallbackHandler supplied at construction, so
 * the handler can react to connection, discovery, write, notification and MTU events without
 * subclassing BluetoothGattCallback itself. Each forwarding override calls the base first, logs
 * the event, then passes the same arguments to the matching handler method unchanged. The two PHY
 * callbacks are only logged and handed to the base; no handler sees them. The handler is the only
 * state and is set once.
 */
using Android.App;
using Android.Bluetooth;
using Android.Bluetooth.LE;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;

using RENNONOR.Platform.Interface;
using RENNONOR.Platform.Utility;

using RENNONOR.Android.DependencyService.Platform.Interface;

using LogicalConnectionState = Android.Bluetooth.ProfileState;

namespace RENNONOR.Android.DependencyService.Platform
{
	public class BLEGattCallback : BluetoothGattCallback
	{
		/// <summary>
		/// Not checked for null, so a null handler throws on the first forwarded callback rather
		/// than at construction.
		/// </summary>
		private IGattCallbackHandler CallbackHandler { get; set; }

		public BLEGattCallback(IGattCallbackHandler callbackHandler)
		{
			this.CallbackHandler = callbackHandler;
		}

		#region BluetoothGattCallback Overrides

		/// <summary>
		/// The handler receives the raw GattStatus together with the profile state, aliased here as
		/// LogicalConnectionState, and decides from both what a change means.
		/// </summary>
		public override void OnConnectionStateChange(BluetoothGatt gatt, GattStatus status, LogicalConnectionState newState)
		{
			base.OnConnectionStateChange(gatt, status, newState);

			Logger.T($"gatt: {gatt}, status: {status}, newState: {newState}");
			CallbackHandler.OnGattConnectionStateChange(gatt, status, newState);
		}

		public override void OnServicesDiscovered(BluetoothGatt gatt, GattStatus status)
		{
			base.OnServicesDiscovered(gatt, status);

			Logger.T($"[BLEGattCallback] OnServicesDiscovered(), gatt: {gatt}, status: {status}");
			CallbackHandler.OnGattServicesDiscovered(gatt, status);
		}

		public override void OnCharacteristicWrite(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status)
		{
			base.OnCharacteristicWrite(gatt, characteristic, status);

			Logger.T($"[BLEGattCallback] OnCharacteristicWrite(), gatt: {gatt}, characteristic: {characteristic}, status: {status}");
			CallbackHandler.OnGattCharacteristicWrite(gatt, characteristic, status);
		}

		/// <summary>
		/// The characteristic object carries the notified value, so the handler reads it from
		/// there.
		/// </summary>
		public override void OnCharacteristicChanged(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic)
		{
			base.OnCharacteristicChanged(gatt, characteristic);

			Logger.T($"[BLEGattCallback] OnCharacteristicChanged(), gatt: {gatt}, characteristic: {characteristic}");
			CallbackHandler.OnGattCharacteristicChanged(gatt, characteristic);
		}

		public override void OnDescriptorWrite(BluetoothGatt gatt, BluetoothGattDescriptor descriptor, [GeneratedEnum] GattStatus status)
		{
			base.OnDescriptorWrite(gatt, descriptor, status);

			Logger.T($"[BLEGattCallback] OnDescriptorWrite(), gatt: {gatt}, descriptor: {descriptor}, status: {status}");
			CallbackHandler.OnGattDescriptorWrite(gatt, descriptor, status);
		}

		/// <summary>
		/// The negotiated mtu is passed through as Android reports it, even when status is not
		/// success; the handler decides whether to continue.
		/// </summary>
		public override void OnMtuChanged(BluetoothGatt gatt, int mtu, [GeneratedEnum] GattStatus status)
		{
			base.OnMtuChanged(gatt, mtu, status);

			Logger.T($"[BLEGattCallback] OnMtuChanged(), gatt: {gatt}, mtu: {mtu}, status: {status}");
			CallbackHandler.OnGattMtuChanged(gatt, mtu, status);
		}

		/// <summary>
		/// PHY results go no further than the log and the base class.
		/// </summary>
		public override void OnPhyRead(BluetoothGatt gatt, [GeneratedEnum] ScanSettingsPhy txPhy, [GeneratedEnum] ScanSettingsPhy rxPhy, [GeneratedEnum] GattStatus status)
		{
			Logger.T($"[BLEGattCallback] OnPhyRead(), gatt: {gatt}, txPhy: {txPhy}, rxPhy: {rxPhy}, status: {status}");
			base.OnPhyRead(gatt, txPhy, rxPhy, status);
		}

		public override void OnPhyUpdate(BluetoothGatt gatt, [GeneratedEnum] ScanSettingsPhy txPhy, [GeneratedEnum] ScanSettingsPhy rxPhy, [GeneratedEnum] GattStatus status)
		{
			Logger.T($"[BLEGattCallback] OnPhyUpdate(), gatt: {gatt}, txPhy: {txPhy}, rxPhy: {rxPhy}, status: {status}");
			base.OnPhyUpdate(gatt, txPhy, rxPhy, status);
		}

		#endregion
	}
}
