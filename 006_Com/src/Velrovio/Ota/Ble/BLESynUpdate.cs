/*
 * Managed peer over a Java object. It is built from one image and one device object, or from a
 * left and a right of each, and is then driven by Update while ProgressBytes reads an int count
 * from it. Managed-to-Java calls look up their Java ids in _members, the class's single table
 * keyed by name and JNI signature. Java calls back through n_GetProgressBytes and n_Update_ZI,
 * which find this peer and invoke the virtual members, so a managed subclass's overrides answer
 * Java as well.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Velrovio.Ota.Ble {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrovio.ota.ble']/class[@name='BLESynUpdate']"
	[global::Android.Runtime.Register ("com/velrovio/ota/ble/BLESynUpdate", DoNotGenerateAcw=true)]
	public partial class BLESynUpdate : global::Java.Lang.Object {

		/// <summary>
		/// Wraps a Java reference that already exists without running a Java constructor; transfer
		/// says whether this peer takes over that reference.
		/// </summary>
		protected BLESynUpdate (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Every Java id below is looked up here by a name-plus-signature string, so those strings
		/// must match the Java declarations character for character.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/velrovio/ota/ble/BLESynUpdate", typeof (BLESynUpdate));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota.ble']/class[@name='BLESynUpdate']/constructor[@name='BLESynUpdate' and count(parameter)=2 and parameter[1][@type='com.velrovio.ota.ReadImageFile'] and parameter[2][@type='com.velrovio.ota.ble.DeviceObjBLE']]"
		[Register (".ctor", "(Lcom/velrovio/ota/ReadImageFile;Lcom/velrovio/ota/ble/DeviceObjBLE;)V", "")]
		public unsafe BLESynUpdate (global::Com.Velrovio.Ota.ReadImageFile image_stereo, global::Com.Velrovio.Ota.Ble.DeviceObjBLE dev) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A set handle means a Java object is already bound to this peer, and going on would
			// create and bind a second one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null image or device goes to Java as IntPtr.Zero, that is, a Java null; the
				// slots follow the Java parameter order.
				__args [0] = new JniArgumentValue ((image_stereo == null) ? IntPtr.Zero : ((global::Java.Lang.Object) image_stereo).Handle);
				__args [1] = new JniArgumentValue ((dev == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dev).Handle);
				// The runtime type is passed so that a managed subclass gets a Java object of its
				// own type. The handle is set before FinishCreateInstance, which may run the Java
				// constructor, so calls back into managed code during it already find this peer.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/velrovio/ota/ReadImageFile;Lcom/velrovio/ota/ble/DeviceObjBLE;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/velrovio/ota/ReadImageFile;Lcom/velrovio/ota/ble/DeviceObjBLE;)V", this, __args);
			} finally {
				// Only raw handles went to Java, so the wrappers, and the Java references they
				// hold, are kept alive until the call returns, even if it throws.
				global::System.GC.KeepAlive (image_stereo);
				global::System.GC.KeepAlive (dev);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota.ble']/class[@name='BLESynUpdate']/constructor[@name='BLESynUpdate' and count(parameter)=4 and parameter[1][@type='com.velrovio.ota.ReadImageFile'] and parameter[2][@type='com.velrovio.ota.ReadImageFile'] and parameter[3][@type='com.velrovio.ota.ble.DeviceObjBLE'] and parameter[4][@type='com.velrovio.ota.ble.DeviceObjBLE']]"
		[Register (".ctor", "(Lcom/velrovio/ota/ReadImageFile;Lcom/velrovio/ota/ReadImageFile;Lcom/velrovio/ota/ble/DeviceObjBLE;Lcom/velrovio/ota/ble/DeviceObjBLE;)V", "")]
		public unsafe BLESynUpdate (global::Com.Velrovio.Ota.ReadImageFile image_left, global::Com.Velrovio.Ota.ReadImageFile image_right, global::Com.Velrovio.Ota.Ble.DeviceObjBLE dev_left, global::Com.Velrovio.Ota.Ble.DeviceObjBLE dev_right) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// Order is left image, right image, left device, right device; each pair shares a
				// type, so swapping left and right still compiles but reaches Java swapped.
				__args [0] = new JniArgumentValue ((image_left == null) ? IntPtr.Zero : ((global::Java.Lang.Object) image_left).Handle);
				__args [1] = new JniArgumentValue ((image_right == null) ? IntPtr.Zero : ((global::Java.Lang.Object) image_right).Handle);
				__args [2] = new JniArgumentValue ((dev_left == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dev_left).Handle);
				__args [3] = new JniArgumentValue ((dev_right == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dev_right).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/velrovio/ota/ReadImageFile;Lcom/velrovio/ota/ReadImageFile;Lcom/velrovio/ota/ble/DeviceObjBLE;Lcom/velrovio/ota/ble/DeviceObjBLE;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/velrovio/ota/ReadImageFile;Lcom/velrovio/ota/ReadImageFile;Lcom/velrovio/ota/ble/DeviceObjBLE;Lcom/velrovio/ota/ble/DeviceObjBLE;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (image_left);
				global::System.GC.KeepAlive (image_right);
				global::System.GC.KeepAlive (dev_left);
				global::System.GC.KeepAlive (dev_right);
			}
		}

		static Delegate cb_getProgressBytes;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of ProgressBytes; the runtime uses it to route Java's
		/// getProgressBytes into managed code, and the delegate is built once and then reused.
		/// </summary>
		static Delegate GetGetProgressBytesHandler ()
		{
			if (cb_getProgressBytes == null)
				cb_getProgressBytes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetProgressBytes);
			return cb_getProgressBytes;
		}

		static int n_GetProgressBytes (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the reference belongs to the calling Java frame; the peer
			// found here has its virtual ProgressBytes read, so an override answers Java.
			global::Com.Velrovio.Ota.Ble.BLESynUpdate __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Ble.BLESynUpdate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ProgressBytes;
		}
#pragma warning restore 0169

		public virtual unsafe int ProgressBytes {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.ble']/class[@name='BLESynUpdate']/method[@name='getProgressBytes' and count(parameter)=0]"
			[Register ("getProgressBytes", "()I", "GetGetProgressBytesHandler")]
			get {
				const string __id = "getProgressBytes.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate cb_update_ZI;
#pragma warning disable 0169
		static Delegate GetUpdate_ZIHandler ()
		{
			if (cb_update_ZI == null)
				cb_update_ZI = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, int>) n_Update_ZI);
			return cb_update_ZI;
		}

		static void n_Update_ZI (IntPtr jnienv, IntPtr native__this, bool isConnectionPriorityHIGH, int txPreSendCount)
		{
			global::Com.Velrovio.Ota.Ble.BLESynUpdate __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Ble.BLESynUpdate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards both arguments unchanged to the virtual Update, so a managed override sees
			// exactly what Java passed.
			__this.Update (isConnectionPriorityHIGH, txPreSendCount);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.ble']/class[@name='BLESynUpdate']/method[@name='update' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='int']]"
		[Register ("update", "(ZI)V", "GetUpdate_ZIHandler")]
		public virtual unsafe void Update (bool isConnectionPriorityHIGH, int txPreSendCount)
		{
			// (ZI)V is a boolean then an int with no result, so the two slots below must be built
			// in that order.
			const string __id = "update.(ZI)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (isConnectionPriorityHIGH);
			__args [1] = new JniArgumentValue (txPreSendCount);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

	}
}
