/*
 * Adapts the Java BLEConnStateListener callbacks to .NET handler fields. Constructing an instance
 * creates its Java peer. From then on each callback raises its matching handler, passing the
 * stored sender and an EventArgs that carries the callback's one argument, if it has one. The
 * three EventArgs classes keep that argument read-only as P0. __IsEmpty tells whether any handler
 * is still attached.
 */
using System;
using System.Runtime.CompilerServices;


using Android.Runtime;

namespace Com.Velrovio.Ota.Velrovio_ble_util {
	public partial class BLEDisconnectedEventArgs : global::System.EventArgs {
		public BLEDisconnectedEventArgs (int p0)
		{
			this.p0 = p0;
		}
		int p0;
		public int P0 {
			get { return p0; }
		}
	}

	public partial class GRSConnectFailEventArgs : global::System.EventArgs {
		public GRSConnectFailEventArgs (global::Java.Lang.Exception p0)
		{
			this.p0 = p0;
		}
		global::Java.Lang.Exception p0;
		public global::Java.Lang.Exception P0 {
			get { return p0; }
		}
	}

	public partial class ScanFailEventArgs : global::System.EventArgs {
		public ScanFailEventArgs (string p0)
		{
			this.p0 = p0;
		}
		string p0;
		public string P0 {
			get { return p0; }
		}
	}

	[global::Android.Runtime.Register ("mono/com/velrovio/ota/velrovio_ble_util/BLEConnStateListenerImplementor")]
	internal sealed partial class IBLEConnStateListenerImplementor : global::Java.Lang.Object, global::Com.Velrovio.Ota.Velrovio_ble_util.IBLEConnStateListener {
		/// <summary>
		/// Passed as the sender of every raised event; fixed when the object is built.
		/// </summary>
		object sender;

		/// <summary>
		/// StartCreateInstance makes the Java peer for the no-argument constructor, and
		/// TransferLocalRef hands that reference to the base. FinishCreateInstance then completes
		/// construction once the managed object is bound to the handle.
		/// </summary>
		public IBLEConnStateListenerImplementor (object sender) :
			base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/velrovio/ota/velrovio_ble_util/BLEConnStateListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}



		public global::System.EventHandler<global::Com.Velrovio.Ota.Velrovio_ble_util.BLEDisconnectedEventArgs> OnBLEDisconnectedHandler;
		public void OnBLEDisconnected (int p0)
		{
			// Copying the field into a local first means a handler removed by another thread
			// between the null test and the call cannot lead to invoking null.
			global::System.EventHandler<global::Com.Velrovio.Ota.Velrovio_ble_util.BLEDisconnectedEventArgs> __h = OnBLEDisconnectedHandler;
			if (__h != null)
				__h (sender, new global::Com.Velrovio.Ota.Velrovio_ble_util.BLEDisconnectedEventArgs (p0));
		}

		public global::System.EventHandler<global::Com.Velrovio.Ota.Velrovio_ble_util.GRSConnectFailEventArgs> OnGRSConnectFailHandler;
		public void OnGRSConnectFail (global::Java.Lang.Exception p0)
		{
			global::System.EventHandler<global::Com.Velrovio.Ota.Velrovio_ble_util.GRSConnectFailEventArgs> __h = OnGRSConnectFailHandler;
			if (__h != null)
				__h (sender, new global::Com.Velrovio.Ota.Velrovio_ble_util.GRSConnectFailEventArgs (p0));
		}

		public global::System.EventHandler OnGRSConnectedHandler;
		/// <summary>
		/// The Java callback has no arguments, so a plain EventArgs is raised.
		/// </summary>
		public void OnGRSConnected ()
		{
			global::System.EventHandler __h = OnGRSConnectedHandler;
			if (__h != null)
				__h (sender, new global::System.EventArgs ());
		}

		public global::System.EventHandler<global::Com.Velrovio.Ota.Velrovio_ble_util.ScanFailEventArgs> OnScanFailHandler;
		public void OnScanFail (string p0)
		{
			global::System.EventHandler<global::Com.Velrovio.Ota.Velrovio_ble_util.ScanFailEventArgs> __h = OnScanFailHandler;
			if (__h != null)
				__h (sender, new global::Com.Velrovio.Ota.Velrovio_ble_util.ScanFailEventArgs (p0));
		}

		/// <summary>
		/// True only when all four handler fields are null, e.g. after the last subscriber of each
		/// event has been removed.
		/// </summary>
		internal static bool __IsEmpty (IBLEConnStateListenerImplementor value)
		{
			return value.OnBLEDisconnectedHandler == null && value.OnGRSConnectFailHandler == null && value.OnGRSConnectedHandler == null && value.OnScanFailHandler == null;
		}
	}
}
