/*
 * Lets managed code call a Java object that implements BLEConnStateListener, and routes Java calls
 * on that interface to a managed implementation. Construction validates the handle and pins the
 * object's runtime class as a global reference, which Dispose releases. Method IDs are resolved
 * from that class on first use and cached per instance. For the other direction, each
 * Get...Handler builds and caches one delegate to an n_ method. That method converts the JNI
 * arguments, finds the managed peer and forwards the call.
 */
using System;
using System.Runtime.CompilerServices;


using Android.Runtime;

namespace Com.Velrovio.Ota.Velrovio_ble_util {
	[global::Android.Runtime.Register ("com/velrovio/ota/velrovio_ble_util/BLEConnStateListener", DoNotGenerateAcw=true)]
	internal partial class IBLEConnStateListenerInvoker : global::Java.Lang.Object, global::Com.Velrovio.Ota.Velrovio_ble_util.IBLEConnStateListener {

		/// <summary>
		/// Static peer metadata for the interface type, shared by all instances and the source of
		/// java_class_ref.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/velrovio/ota/velrovio_ble_util/BLEConnStateListener", typeof (IBLEConnStateListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// These overrides are hidden from debugger views and editor completion but still serve the
		/// runtime's peer lookups.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Per-instance global class reference; valid from the constructor until Dispose, and
		/// required by every GetMethodID call below.
		/// </summary>
		IntPtr class_ref;

		public static global::Com.Velrovio.Ota.Velrovio_ble_util.IBLEConnStateListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Velrovio_ble_util.IBLEConnStateListener> (handle, transfer);
		}

		/// <summary>
		/// Checked before the base constructor runs, so a handle of any other Java type throws
		/// InvalidCastException with its actual class name instead of producing a wrapper.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.velrovio.ota.velrovio_ble_util.BLEConnStateListener"));
			return handle;
		}

		/// <summary>
		/// Releases the class reference once and zeroes it, so repeated disposal does not delete it
		/// again.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The local class reference from GetObjectClass is turned into a global one kept in
		/// class_ref and then freed, keeping local reference use constant per construction.
		/// </summary>
		public IBLEConnStateListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onBLEDisconnected_I;
#pragma warning disable 0169
		static Delegate GetOnBLEDisconnected_IHandler ()
		{
			if (cb_onBLEDisconnected_I == null)
				cb_onBLEDisconnected_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnBLEDisconnected_I);
			return cb_onBLEDisconnected_I;
		}

		/// <summary>
		/// Java's int argument is passed through unchanged to the managed OnBLEDisconnected of the
		/// peer found for native__this.
		/// </summary>
		static void n_OnBLEDisconnected_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Velrovio.Ota.Velrovio_ble_util.IBLEConnStateListener __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Velrovio_ble_util.IBLEConnStateListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnBLEDisconnected (p0);
		}
#pragma warning restore 0169

		IntPtr id_onBLEDisconnected_I;
		public unsafe void OnBLEDisconnected (int p0)
		{
			if (id_onBLEDisconnected_I == IntPtr.Zero)
				id_onBLEDisconnected_I = JNIEnv.GetMethodID (class_ref, "onBLEDisconnected", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_onBLEDisconnected_I, __args);
		}

		static Delegate cb_onGRSConnectFail_Ljava_lang_Exception_;
#pragma warning disable 0169
		static Delegate GetOnGRSConnectFail_Ljava_lang_Exception_Handler ()
		{
			if (cb_onGRSConnectFail_Ljava_lang_Exception_ == null)
				cb_onGRSConnectFail_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnGRSConnectFail_Ljava_lang_Exception_);
			return cb_onGRSConnectFail_Ljava_lang_Exception_;
		}

		/// <summary>
		/// The exception argument is wrapped as a managed Java.Lang.Exception through the peer
		/// lookup, again with DoNotTransfer because the JVM owns the incoming reference.
		/// </summary>
		static void n_OnGRSConnectFail_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Velrovio.Ota.Velrovio_ble_util.IBLEConnStateListener __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Velrovio_ble_util.IBLEConnStateListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Exception? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnGRSConnectFail (p0!);
		}
#pragma warning restore 0169

		IntPtr id_onGRSConnectFail_Ljava_lang_Exception_;
		/// <summary>
		/// A null exception is sent as a zero handle; otherwise its Handle is read through the
		/// Throwable base type and placed in the single argument slot.
		/// </summary>
		public unsafe void OnGRSConnectFail (global::Java.Lang.Exception? p0)
		{
			if (id_onGRSConnectFail_Ljava_lang_Exception_ == IntPtr.Zero)
				id_onGRSConnectFail_Ljava_lang_Exception_ = JNIEnv.GetMethodID (class_ref, "onGRSConnectFail", "(Ljava/lang/Exception;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onGRSConnectFail_Ljava_lang_Exception_, __args);
		}

		static Delegate cb_onGRSConnected;
#pragma warning disable 0169
		static Delegate GetOnGRSConnectedHandler ()
		{
			if (cb_onGRSConnected == null)
				cb_onGRSConnected = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnGRSConnected);
			return cb_onGRSConnected;
		}

		/// <summary>
		/// No arguments to convert; the peer is found and OnGRSConnected is forwarded directly.
		/// </summary>
		static void n_OnGRSConnected (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.Velrovio_ble_util.IBLEConnStateListener __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Velrovio_ble_util.IBLEConnStateListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnGRSConnected ();
		}
#pragma warning restore 0169

		IntPtr id_onGRSConnected;
		public void OnGRSConnected ()
		{
			if (id_onGRSConnected == IntPtr.Zero)
				id_onGRSConnected = JNIEnv.GetMethodID (class_ref, "onGRSConnected", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onGRSConnected);
		}

		static Delegate cb_onScanFail_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnScanFail_Ljava_lang_String_Handler ()
		{
			if (cb_onScanFail_Ljava_lang_String_ == null)
				cb_onScanFail_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnScanFail_Ljava_lang_String_);
			return cb_onScanFail_Ljava_lang_String_;
		}

		/// <summary>
		/// The incoming string reference is read into a managed string; the caller keeps ownership
		/// of the reference.
		/// </summary>
		static void n_OnScanFail_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Velrovio.Ota.Velrovio_ble_util.IBLEConnStateListener __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Velrovio_ble_util.IBLEConnStateListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnScanFail (p0!);
		}
#pragma warning restore 0169

		IntPtr id_onScanFail_Ljava_lang_String_;
		/// <summary>
		/// The Java string made from p0 is owned by this method and deleted right after
		/// CallVoidMethod returns.
		/// </summary>
		public unsafe void OnScanFail (string? p0)
		{
			if (id_onScanFail_Ljava_lang_String_ == IntPtr.Zero)
				id_onScanFail_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onScanFail", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_onScanFail_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

	}
}
