/*
 * Gives .NET code a handle on a Java BLE connection object: the constructor creates the Java
 * instance, and every property and method forwards to the Java member whose JNI name and signature
 * it carries. Calls also run the other way. For each virtual member, a static n_ method is the
 * entry point Java uses when a managed subclass overrides that member, and its Get…Handler builds
 * that entry point's delegate once and caches it in a static field. All lookups go through the
 * shared static _members table, keyed by this Java class name. The nested WaitObject has its own
 * table and only wraps two Java fields.
 */
using System;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace Com.Velrovio.Ota.Velrovio_ble_util {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConnection']"
	[global::Android.Runtime.Register ("com/velrovio/ota/velrovio_ble_util/BLEConnection", DoNotGenerateAcw=true)]
	public partial class BLEConnection : global::Java.Lang.Object, global::Com.Velrovio.Ota.Ble.ICommander {
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConnection']/constructor[@name='BLEConnection' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.velrovio.ota.velrovio_ble_util.BLEConnStateListener'] and parameter[3][@type='android.bluetooth.BluetoothDevice'] and parameter[4][@type='int']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Lcom/velrovio/ota/velrovio_ble_util/BLEConnStateListener;Landroid/bluetooth/BluetoothDevice;I)V", "")]
		public unsafe BLEConnection (global::Android.Content.Context? context, global::Com.Velrovio.Ota.Velrovio_ble_util.IBLEConnStateListener? l, global::Android.Bluetooth.BluetoothDevice? bd, int id) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object already exists and this managed instance is
			// being attached to it, so creating another Java instance here would leave a second,
			// unlinked peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The four slots follow the JNI signature order: Context, listener, device, int
				// id; reordering them would pass arguments to the wrong Java parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (context);
				__args [1] = new JniArgumentValue (l);
				__args [2] = new JniArgumentValue (bd);
				__args [3] = new JniArgumentValue (id);
				// GetType() is passed rather than the declared type so that a managed subclass
				// gets an instance of its own Java counterpart instead of plain BLEConnection.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Lcom/velrovio/ota/velrovio_ble_util/BLEConnStateListener;Landroid/bluetooth/BluetoothDevice;I)V", GetType (), __args);
				// The handle is attached before FinishCreateInstance runs the Java constructor, so
				// any overridden method the constructor calls back into can already find this
				// managed instance.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Lcom/velrovio/ota/velrovio_ble_util/BLEConnStateListener;Landroid/bluetooth/BluetoothDevice;I)V", this, __args);
			} finally {
				// Keeps the managed wrappers alive until the JNI call has finished with their
				// references; id is a plain int and needs no such guard.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (l);
				global::System.GC.KeepAlive (bd);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached callback delegate, null until Java first needs to bind getBluetoothDevice for a
		/// managed override.
		/// </summary>
		static Delegate? cb_getBluetoothDevice;
#pragma warning restore 0169

		/// <summary>
		/// The runtime finds this method by the name given as the third Register argument on the
		/// property, so renaming it breaks override registration.
		/// </summary>
		static Delegate GetGetBluetoothDeviceHandler ()
		{
			if (cb_getBluetoothDevice == null)
				cb_getBluetoothDevice = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBluetoothDevice);
			return cb_getBluetoothDevice;
		}

		/// <summary>
		/// Java-to-managed path: resolves the existing managed peer for native__this without taking
		/// ownership of that reference, reads the possibly overridden property and hands Java a
		/// fresh local reference to the result.
		/// </summary>
		static IntPtr n_GetBluetoothDevice (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Velrovio_ble_util.BLEConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.BluetoothDevice);
		}

		public virtual unsafe global::Android.Bluetooth.BluetoothDevice? BluetoothDevice {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConnection']/method[@name='getBluetoothDevice' and count(parameter)=0]"
			[Register ("getBluetoothDevice", "()Landroid/bluetooth/BluetoothDevice;", "GetGetBluetoothDeviceHandler")]
			get {
				const string __id = "getBluetoothDevice.()Landroid/bluetooth/BluetoothDevice;";
				// For a managed subclass this call goes non-virtually to this Java class's own
				// implementation, so a base call from an override does not loop back into the
				// override.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The wrapper takes over the returned local reference; a null Java result comes
				// back as null.
				return global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothDevice> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Same lazy caching as the other callbacks, here for getDeviceObj.
		/// </summary>
		static Delegate? cb_getDeviceObj;
#pragma warning restore 0169

		static Delegate GetGetDeviceObjHandler ()
		{
			if (cb_getDeviceObj == null)
				cb_getDeviceObj = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDeviceObj);
			return cb_getDeviceObj;
		}

		/// <summary>
		/// Mirrors n_GetBluetoothDevice, but returns the DeviceObjBLE object instead.
		/// </summary>
		static IntPtr n_GetDeviceObj (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Velrovio_ble_util.BLEConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.DeviceObj);
		}

		public virtual unsafe global::Com.Velrovio.Ota.Ble.DeviceObjBLE? DeviceObj {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConnection']/method[@name='getDeviceObj' and count(parameter)=0]"
			[Register ("getDeviceObj", "()Lcom/velrovio/ota/ble/DeviceObjBLE;", "GetGetDeviceObjHandler")]
			get {
				const string __id = "getDeviceObj.()Lcom/velrovio/ota/ble/DeviceObjBLE;";
				// No arguments are needed, so null is passed in place of an argument array.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Ble.DeviceObjBLE> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate? cb_isStereoOnly;
#pragma warning restore 0169

		static Delegate GetIsStereoOnlyHandler ()
		{
			if (cb_isStereoOnly == null)
				cb_isStereoOnly = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsStereoOnly);
			return cb_isStereoOnly;
		}

		/// <summary>
		/// The bool goes back to Java as is, so there is no reference to create or release.
		/// </summary>
		static bool n_IsStereoOnly (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Velrovio_ble_util.BLEConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsStereoOnly;
		}

		public virtual unsafe bool IsStereoOnly {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConnection']/method[@name='isStereoOnly' and count(parameter)=0]"
			[Register ("isStereoOnly", "()Z", "GetIsStereoOnlyHandler")]
			get {
				const string __id = "isStereoOnly.()Z";
				// A primitive boolean result leaves no local reference to manage, unlike the
				// object-returning getters.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		static Delegate? cb_disconnect;
#pragma warning restore 0169

		static Delegate GetDisconnectHandler ()
		{
			if (cb_disconnect == null)
				cb_disconnect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Disconnect);
			return cb_disconnect;
		}

		/// <summary>
		/// Entry point Java uses when a managed subclass overrides Disconnect; it has no arguments
		/// and no result to marshal.
		/// </summary>
		static void n_Disconnect (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Velrovio_ble_util.BLEConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Disconnect ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConnection']/method[@name='disconnect' and count(parameter)=0]"
		[Register ("disconnect", "()V", "GetDisconnectHandler")]
		public virtual unsafe void Disconnect ()
		{
			const string __id = "disconnect.()V";
			// The void form of the call; any Java exception is raised as a managed exception.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		static Delegate? cb_getConnectionState_Landroid_content_Context_;
#pragma warning restore 0169

		static Delegate GetGetConnectionState_Landroid_content_Context_Handler ()
		{
			if (cb_getConnectionState_Landroid_content_Context_ == null)
				cb_getConnectionState_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetConnectionState_Landroid_content_Context_);
			return cb_getConnectionState_Landroid_content_Context_;
		}

		/// <summary>
		/// Wraps the Java context without taking ownership of it, calls the possibly overridden
		/// method and turns the .NET string into a new Java string, whose local reference Java then
		/// owns.
		/// </summary>
		static IntPtr n_GetConnectionState_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Velrovio_ble_util.BLEConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer)!;
			string __ret = __this.GetConnectionState (context);
			return JNIEnv.NewString (__ret);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConnection']/method[@name='getConnectionState' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getConnectionState", "(Landroid/content/Context;)Ljava/lang/String;", "GetGetConnectionState_Landroid_content_Context_Handler")]
		public virtual unsafe string GetConnectionState (global::Android.Content.Context context)
		{
			try {
				// One slot for the single Context argument.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (context);
				const string __id = "getConnectionState.(Landroid/content/Context;)Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The Java string is copied into a .NET string and its local reference is released
				// because TransferLocalRef is used.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps context reachable until the Java call has used its reference.
				global::System.GC.KeepAlive (context);
			}
		}

#pragma warning disable 0169
		static Delegate? cb_open2ndadv;
#pragma warning restore 0169

		static Delegate GetOpen2ndadvHandler ()
		{
			if (cb_open2ndadv == null)
				cb_open2ndadv = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Open2ndadv);
			return cb_open2ndadv;
		}

		/// <summary>
		/// Forwards a Java call to Open2ndadv, which takes no arguments, to the managed instance.
		/// </summary>
		static void n_Open2ndadv (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Velrovio_ble_util.BLEConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Open2ndadv ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConnection']/method[@name='open2ndadv' and count(parameter)=0]"
		[Register ("open2ndadv", "()V", "GetOpen2ndadvHandler")]
		public virtual unsafe void Open2ndadv ()
		{
			// The member id has to match the Java method name and signature exactly, including its
			// casing.
			const string __id = "open2ndadv.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		static Delegate? cb_requestConnectionPriority_BALANCED;
#pragma warning restore 0169

		static Delegate GetRequestConnectionPriority_BALANCEDHandler ()
		{
			if (cb_requestConnectionPriority_BALANCED == null)
				cb_requestConnectionPriority_BALANCED = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RequestConnectionPriority_BALANCED);
			return cb_requestConnectionPriority_BALANCED;
		}

		/// <summary>
		/// Each of the three priority requests has its own method and callback, so the priority is
		/// chosen by which method is called, not by an argument.
		/// </summary>
		static void n_RequestConnectionPriority_BALANCED (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Velrovio_ble_util.BLEConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.RequestConnectionPriority_BALANCED ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConnection']/method[@name='requestConnectionPriority_BALANCED' and count(parameter)=0]"
		[Register ("requestConnectionPriority_BALANCED", "()V", "GetRequestConnectionPriority_BALANCEDHandler")]
		public virtual unsafe void RequestConnectionPriority_BALANCED ()
		{
			const string __id = "requestConnectionPriority_BALANCED.()V";
			// Takes no arguments and returns nothing, so nothing is marshalled either way.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		static Delegate? cb_requestConnectionPriority_HIGH;
#pragma warning restore 0169

		static Delegate GetRequestConnectionPriority_HIGHHandler ()
		{
			if (cb_requestConnectionPriority_HIGH == null)
				cb_requestConnectionPriority_HIGH = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RequestConnectionPriority_HIGH);
			return cb_requestConnectionPriority_HIGH;
		}

		static void n_RequestConnectionPriority_HIGH (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Velrovio_ble_util.BLEConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.RequestConnectionPriority_HIGH ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConnection']/method[@name='requestConnectionPriority_HIGH' and count(parameter)=0]"
		[Register ("requestConnectionPriority_HIGH", "()V", "GetRequestConnectionPriority_HIGHHandler")]
		public virtual unsafe void RequestConnectionPriority_HIGH ()
		{
			const string __id = "requestConnectionPriority_HIGH.()V";
			// Same call pattern as the BALANCED variant; only the Java method id differs.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		static Delegate? cb_requestConnectionPriority_LOW_POWER;
#pragma warning restore 0169

		static Delegate GetRequestConnectionPriority_LOW_POWERHandler ()
		{
			if (cb_requestConnectionPriority_LOW_POWER == null)
				cb_requestConnectionPriority_LOW_POWER = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RequestConnectionPriority_LOW_POWER);
			return cb_requestConnectionPriority_LOW_POWER;
		}

		static void n_RequestConnectionPriority_LOW_POWER (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Velrovio_ble_util.BLEConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.RequestConnectionPriority_LOW_POWER ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConnection']/method[@name='requestConnectionPriority_LOW_POWER' and count(parameter)=0]"
		[Register ("requestConnectionPriority_LOW_POWER", "()V", "GetRequestConnectionPriority_LOW_POWERHandler")]
		public virtual unsafe void RequestConnectionPriority_LOW_POWER ()
		{
			const string __id = "requestConnectionPriority_LOW_POWER.()V";
			// Third priority variant, with the same void, argument-free call.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		static Delegate? cb_write_arrayBLjava_lang_String_I;
#pragma warning restore 0169

		static Delegate GetWrite_arrayBLjava_lang_String_IHandler ()
		{
			if (cb_write_arrayBLjava_lang_String_I == null)
				cb_write_arrayBLjava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_Z) n_Write_arrayBLjava_lang_String_I);
			return cb_write_arrayBLjava_lang_String_I;
		}

		/// <summary>
		/// Copies the Java byte array into a new managed array before the override runs. Afterwards
		/// it copies that array back, so Java sees any bytes the override changed. For example, if
		/// the override sets cmd[0] = 5, the Java array's first byte is 5 on return.
		/// </summary>
		static bool n_Write_arrayBLjava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_cmd, IntPtr native_cmd_name, int id)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Velrovio_ble_util.BLEConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null Java array arrives as a null managed array, and the copy-back below is then
			// skipped.
			var cmd = (byte[]?) JNIEnv.GetArray (native_cmd, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var cmd_name = JNIEnv.GetString (native_cmd_name, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Write (cmd, cmd_name, id);
			if (cmd != null)
				JNIEnv.CopyArray (cmd, native_cmd);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConnection']/method[@name='write' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
		[Register ("write", "([BLjava/lang/String;I)Z", "GetWrite_arrayBLjava_lang_String_IHandler")]
		public virtual unsafe bool Write (byte[]? cmd, string? cmd_name, int id)
		{
			// The bytes and the name are copied into new Java objects, so the Java method works on
			// copies rather than on the caller's .NET array.
			IntPtr native_cmd = JNIEnv.NewArray (cmd);
			IntPtr native_cmd_name = JNIEnv.NewString (cmd_name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_cmd);
				__args [1] = new JniArgumentValue (native_cmd_name);
				__args [2] = new JniArgumentValue (id);
				const string __id = "write.([BLjava/lang/String;I)Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				if (cmd != null) {
					// Runs in finally, so even if the Java call throws, any bytes the Java side
					// changed are copied back into the caller's array before the local reference
					// is freed.
					JNIEnv.CopyArray (native_cmd, cmd);
					JNIEnv.DeleteLocalRef (native_cmd);
				}
				// The temporary Java string is always released, whatever the outcome of the call.
				JNIEnv.DeleteLocalRef (native_cmd_name);
				global::System.GC.KeepAlive (cmd);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConnection']/field[@name='CLIENT_CHARACTERISTIC_CONFIG']"
		[Register ("CLIENT_CHARACTERISTIC_CONFIG")]
		public string ClientCharacteristicConfig {
			// Reads a Java instance field on each access, with no caching; this is separate from
			// the compile-time constant of the same Java name in BLEConst.
			get {
				const string __id = "CLIENT_CHARACTERISTIC_CONFIG.Ljava/lang/String;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				const string __id = "CLIENT_CHARACTERISTIC_CONFIG.Ljava/lang/String;";
				// The Java field keeps its own reference to the stored string, so the temporary
				// local reference can be deleted right after SetValue.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniObjectReference __v = new JniObjectReference (native_value);
					_members.InstanceFields.SetValue (__id, this, __v);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConnection']/field[@name='RSSI']"
		[Register ("RSSI")]
		public int Rssi {
			get {
				const string __id = "RSSI.I";
				// Each read crosses JNI to fetch the current Java field value, so a value the Java
				// side updates is seen on the next read.
				var __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			}
			set {
				const string __id = "RSSI.I";
				// Writes the Java field directly, without calling any Java method.
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		internal static IntPtr class_ref {
			get {
				// Handle of the Java class object that _members resolved.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The JNI class name must match the Java class exactly. Every "name.signature" id in this
		/// class is resolved against this table, and a wrong name fails at the first lookup.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/velrovio/ota/velrovio_ble_util/BLEConnection", typeof (BLEConnection));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns this class's table, so shared base-class code resolves members against
			// BLEConnection and not against Java.Lang.Object.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Lets the runtime compare the instance's Java class with this one when choosing
			// between virtual and non-virtual calls.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java reference; transfer says whether the new
		/// wrapper takes ownership of it.
		/// </summary>
		protected BLEConnection (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConnection']/class[@name='WaitObject']"
		[global::Android.Runtime.Register ("com/velrovio/ota/velrovio_ble_util/BLEConnection$WaitObject", DoNotGenerateAcw=true)]
		public partial class WaitObject : global::Java.Lang.Object {
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConnection']/class[@name='WaitObject']/constructor[@name='BLEConnection.WaitObject' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe WaitObject () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same attach-or-create check as the outer constructor, with a no-argument Java
				// constructor.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// No arguments, so null is passed as the argument array.
					var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConnection']/class[@name='WaitObject']/field[@name='IS_OK']"
			[Register ("IS_OK")]
			public bool IsOk {
				get {
					const string __id = "IS_OK.Z";
					// Reads the Java boolean field IS_OK afresh on each access.
					var __v = _members.InstanceFields.GetBooleanValue (__id, this);
					return __v;
				}
				set {
					const string __id = "IS_OK.Z";
					_members.InstanceFields.SetValue (__id, this, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.velrovio_ble_util']/class[@name='BLEConnection']/class[@name='WaitObject']/field[@name='START_TIME']"
			[Register ("START_TIME")]
			public long StartTime {
				get {
					const string __id = "START_TIME.J";
					// START_TIME is a Java long (J), read and written as a .NET long without
					// conversion.
					var __v = _members.InstanceFields.GetInt64Value (__id, this);
					return __v;
				}
				set {
					const string __id = "START_TIME.J";
					_members.InstanceFields.SetValue (__id, this, value);
				}
			}

			/// <summary>
			/// Refers to WaitObject's own Java class, not BLEConnection's, even though the type is
			/// nested.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// The $ in the JNI name is how the nested Java class is addressed, and its fields
			/// resolve only against this table.
			/// </summary>
			static readonly new JniPeerMembers _members = new XAPeerMembers ("com/velrovio/ota/velrovio_ble_util/BLEConnection$WaitObject", typeof (BLEConnection.WaitObject));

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
			/// Wraps an existing Java WaitObject reference under the given ownership.
			/// </summary>
			protected WaitObject (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
