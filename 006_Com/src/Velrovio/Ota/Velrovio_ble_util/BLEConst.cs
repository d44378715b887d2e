/*
 * Exposes values defined on a Java class as C# const fields alongside a plain constructor and the
 * peer plumbing. Because they are consts, reading them never crosses JNI, and their values are
 * compiled into each calling assembly. The fixed strings are UUIDs. The TX/RX pairs differ only in
 * the digit after b5/b6 of the first group, and the _OLD pair uses the Bluetooth base UUID form
 * ending in 00805f9b34fb. Device1 and Device2 are the ids 0 and 1. BLEConnection exposes a
 * same-named ClientCharacteristicConfig as a live instance field instead.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace Com.Velrovio.Ota.Velrovio_ble_util {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConst']"
	[global::Android.Runtime.Register ("com/velrovio/ota/velrovio_ble_util/BLEConst", DoNotGenerateAcw=true)]
	public partial class BLEConst : global::Java.Lang.Object {
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConst']/constructor[@name='BLEConst' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BLEConst () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object already exists and this instance is only
			// being attached to it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The Java class has a no-argument constructor, so only the signature and the
				// runtime type are passed.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConst']/field[@name='CLIENT_CHARACTERISTIC_CONFIG']"
		[Register ("CLIENT_CHARACTERISTIC_CONFIG")]
		public const string ClientCharacteristicConfig = "00002902-0000-1000-8000-00805f9b34fb";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConst']/field[@name='Device1']"
		[Register ("Device1")]
		public const int Device1 = 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConst']/field[@name='Device2']"
		[Register ("Device2")]
		public const int Device2 = 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConst']/field[@name='ManufacturerID']"
		[Register ("ManufacturerID")]
		public const int ManufacturerID = 1628;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConst']/field[@name='ManufacturerID_AW']"
		[Register ("ManufacturerID_AW")]
		public const int ManufacturerIDAW = 2019;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConst']/field[@name='MTU_Size']"
		[Register ("MTU_Size")]
		public const int MTUSize = 247;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConst']/field[@name='UUID_AWCS_RX']"
		[Register ("UUID_AWCS_RX")]
		public const string UuidAwcsRx = "4157b612-d129-aeb5-859b-d547e30ffcb1";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConst']/field[@name='UUID_AWCS_TX']"
		[Register ("UUID_AWCS_TX")]
		public const string UuidAwcsTx = "4157b611-d129-aeb5-859b-d547e30ffcb1";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConst']/field[@name='UUID_AW_RX']"
		[Register ("UUID_AW_RX")]
		public const string UuidAwRx = "4157b512-d129-aeb5-859b-d547e30ffcb1";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConst']/field[@name='UUID_AW_RX_OLD']"
		[Register ("UUID_AW_RX_OLD")]
		public const string UuidAwRxOld = "0000b512-0000-1000-8000-00805f9b34fb";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConst']/field[@name='UUID_AW_TX']"
		[Register ("UUID_AW_TX")]
		public const string UuidAwTx = "4157b511-d129-aeb5-859b-d547e30ffcb1";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConst']/field[@name='UUID_AW_TX_OLD']"
		[Register ("UUID_AW_TX_OLD")]
		public const string UuidAwTxOld = "0000b511-0000-1000-8000-00805f9b34fb";

		/// <summary>
		/// Handle of the BLEConst Java class object that _members resolved.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Only the constructor and the peer plumbing use this table; the constants are read
		/// without any JNI lookup.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/velrovio/ota/velrovio_ble_util/BLEConst", typeof (BLEConst));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java BLEConst reference under the given
		/// ownership.
		/// </summary>
		protected BLEConst (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
