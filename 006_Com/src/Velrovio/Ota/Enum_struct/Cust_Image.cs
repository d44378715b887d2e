/*
 * Exposes a Java class of the same JNI name to .NET: two byte constants, a constructor and four
 * static methods that read or change a device name in a byte buffer or fetch data by id. Each
 * static method copies its managed arguments into new JNI objects, calls the Java method through
 * the shared _members table, converts the result back, and then copies any changed array contents
 * into the caller's array before releasing the JNI references. No state is kept between calls
 * except the cached class lookup.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Velrovio.Ota.Enum_struct {
	/// <java-name>
	/// com/velrovio/ota/enum_struct/Cust_Image
	/// </java-name>
	[global::Android.Runtime.Register ("com/velrovio/ota/enum_struct/Cust_Image", DoNotGenerateAcw=true)]
	public class Cust_Image : global::Java.Lang.Object {
		/// <summary>
		/// Compiled in as C# constants, so reading them never crosses into Java; the Register name
		/// ties each to its Java field.
		/// </summary>
		[Register ("CUST_IDS_BT_MAIN_SETTING")]
		public const sbyte CustIdsBtMainSetting = (sbyte) 12;

		[Register ("CUST_IDS_NAME_SETTING_279")]
		public const sbyte CustIdsNameSetting279 = (sbyte) 21;

		/// <summary>
		/// Caches the Java class found by its JNI name; every method call and class handle below is
		/// resolved through this one object.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/velrovio/ota/enum_struct/Cust_Image", typeof (Cust_Image));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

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
		/// Wraps a Java object that already exists; transfer decides whether this wrapper takes
		/// over the given reference.
		/// </summary>
		protected Cust_Image (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='Cust_Image']/constructor[@name='Cust_Image' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Cust_Image ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Handle already set means a Java peer exists, so no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// Start creates the Java object, SetHandle makes this wrapper own the returned local
			// reference, and only then does FinishCreateInstance complete construction, so the
			// three calls must stay in this order.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='Cust_Image']/method[@name='getDataByID' and count(parameter)=2 and parameter[1][@type='byte'] and parameter[2][@type='byte[]']]"
		[global::Android.Runtime.Register ("getDataByID", "(B[B)[B", "")]
		public static unsafe byte[] GetDataByID (sbyte cust_idx, byte[]? listBuf)
		{
			// The managed bytes go into a fresh Java array, so the Java method works on a copy
			// rather than on listBuf itself.
			IntPtr native_listBuf = global::Android.Runtime.JNIEnv.NewArray (listBuf);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (cust_idx);
				__args [1] = new JniArgumentValue (native_listBuf);
				// The string key joins the Java method name and its JNI signature: a byte and a
				// byte array in, a byte array out.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getDataByID.(B[B)[B", __args);
				// The returned Java array is copied into a new managed byte array, and
				// TransferLocalRef frees the Java reference afterwards.
				return (byte[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// The Java method may have written into its copy, so those bytes are copied back
				// into listBuf before the local reference is deleted.
				if (listBuf != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_listBuf, listBuf);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_listBuf);
				}
				// Keeps listBuf reachable until the native call and the copy-back have finished.
				global::System.GC.KeepAlive (listBuf);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='Cust_Image']/method[@name='getDeviceName' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("getDeviceName", "([B)Ljava/lang/String;", "")]
		public static unsafe string? GetDeviceName (byte[]? buf)
		{
			IntPtr native_buf = global::Android.Runtime.JNIEnv.NewArray (buf);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_buf);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getDeviceName.([B)Ljava/lang/String;", __args);
				// Turns the Java string into a .NET string and frees its local reference.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (buf != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_buf, buf);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_buf);
				}
				global::System.GC.KeepAlive (buf);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='Cust_Image']/method[@name='getDeviceNameStart' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("getDeviceNameStart", "([B)I", "")]
		public static unsafe int GetDeviceNameStart (byte[]? buf)
		{
			IntPtr native_buf = global::Android.Runtime.JNIEnv.NewArray (buf);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_buf);
				// A primitive int comes back directly, so there is no returned reference to free.
				var __rm = _members.StaticMethods.InvokeInt32Method ("getDeviceNameStart.([B)I", __args);
				return __rm;
			} finally {
				if (buf != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_buf, buf);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_buf);
				}
				global::System.GC.KeepAlive (buf);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='Cust_Image']/method[@name='setDeviceName' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setDeviceName", "([BLjava/lang/String;)[B", "")]
		public static unsafe byte[] SetDeviceName (byte[]? buf, string? device_name)
		{
			IntPtr native_buf = global::Android.Runtime.JNIEnv.NewArray (buf);
			// Creates a Java string from device_name, which the Java method receives with buf.
			IntPtr native_device_name = global::Android.Runtime.JNIEnv.NewString (device_name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_buf);
				__args [1] = new JniArgumentValue (native_device_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("setDeviceName.([BLjava/lang/String;)[B", __args);
				return (byte[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				if (buf != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_buf, buf);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_buf);
				}
				// The Java string is deleted even when buf is null, unlike the array reference
				// above.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_device_name);
				global::System.GC.KeepAlive (buf);
			}
		}
	}
}
