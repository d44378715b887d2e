/*
 * Gives DevObj a concrete form that can wrap an existing Java DevObj object, by filling in Write,
 * the one member DevObj leaves without a body, with a direct call to the Java write method.
 * Everything else is inherited, and only the member lookup and threshold type are replaced.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Velrovio.Ota {
	[Register ("com/velrovio/ota/DevObj", DoNotGenerateAcw=true)]
	internal partial class DevObjInvoker : DevObj {

		/// <summary>
		/// Keyed to the same Java class as DevObj, but with DevObjInvoker as its managed type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/velrovio/ota/DevObj", typeof (DevObjInvoker));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Binds to an existing Java object and passes the handle and ownership straight to DevObj.
		/// </summary>
		public DevObjInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObj']/method[@name='write' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='java.lang.String']]"
		[Register ("write", "([BLjava/lang/String;)V", "GetWrite_arrayBLjava_lang_String_Handler")]
		public override unsafe void Write (byte[] p0, string p1)
		{
			const string __id = "write.([BLjava/lang/String;)V";
			// Both arguments are copied into new Java objects for the call. The byte array is
			// copied back and both local references are released in the finally block.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// Calls the Java implementation of the abstract write method on the wrapped
				// object.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				JNIEnv.DeleteLocalRef (native_p1);
				global::System.GC.KeepAlive (p0);
			}
		}
	}
}
