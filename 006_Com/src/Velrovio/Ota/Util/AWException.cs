/*
 * Binds the Java exception class com/velrovio/ota/util/AWException, which carries a string code
 * next to its message. C# code can construct one from a code and a message and read the code back
 * through Code, which calls the Java getCode method. Because CodeWarningOldMcuVersion is a C#
 * const, it can be compared with Code without any JNI call.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Velrovio.Ota.Util
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrovio.ota.util']/class[@name='AWException']"
	[global::Android.Runtime.Register("com/velrovio/ota/util/AWException", DoNotGenerateAcw=true)]
	public partial class AWException : global::Java.Lang.Exception
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.util']/class[@name='AWException']/field[@name='CODE_WARNING_OLD_MCU_VERSION']"
		[Register ("CODE_WARNING_OLD_MCU_VERSION")]
		public const string CodeWarningOldMcuVersion = (string) "warning_old_mcu_version";
		/// <summary>
		/// Returns the JNI class handle from _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota.util']/class[@name='AWException']/constructor[@name='AWException' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe AWException (string? code, string? msg) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creating a Java exception when a Java object is already attached to this peer.
			if (Handle != IntPtr.Zero)
				return;

			// Both strings become Java string local references, code first and message second,
			// matching the constructor signature.
			IntPtr native_code = JNIEnv.NewString (code);
			IntPtr native_msg = JNIEnv.NewString (msg);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_code);
				__args [1] = new JniArgumentValue (native_msg);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Both local references are deleted in finally, so they are released even if
				// construction throws.
				JNIEnv.DeleteLocalRef (native_code);
				JNIEnv.DeleteLocalRef (native_msg);
			}
		}

		static Delegate? cb_getCode;
#pragma warning disable 0169
		static Delegate GetGetCodeHandler ()
		{
			if (cb_getCode is null)
				cb_getCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCode);
			return cb_getCode;
		}

		/// <summary>
		/// Callback for getCode: the managed Code value is converted into a new Java string handle,
		/// which is returned to the Java caller.
		/// </summary>
		static IntPtr n_GetCode (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Util.AWException> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Code);
		}
#pragma warning restore 0169

		public virtual unsafe string? Code {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.util']/class[@name='AWException']/method[@name='getCode' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getCode", "()Ljava/lang/String;", "GetGetCodeHandler")]
			get {
				const string __id = "getCode.()Ljava/lang/String;";

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetString reads the returned Java string into a C# string and takes over its
				// local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The lookup table used by every JNI call in AWException, including construction and
		/// getCode.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/velrovio/ota/util/AWException", typeof (global::Com.Velrovio.Ota.Util.AWException));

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
		/// Wraps an existing Java AWException, for example one caught from Java code; transfer says
		/// whether this peer owns the reference.
		/// </summary>
		protected AWException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
