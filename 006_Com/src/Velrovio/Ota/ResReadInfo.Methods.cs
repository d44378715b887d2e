/*
 * Exposes the Java class com/velrovio/ota/ResReadInfo to C# through JNI, so each public method
 * here returns the boolean that the Java method of the same name and signature computes. A call
 * packs its arguments into a stack-allocated JniArgumentValue array and invokes the Java method
 * through the static _members table, keyed by name and JNI signature. Calls can also go the other
 * way. Each cb_ field caches a delegate that its Get...Handler method builds lazily around an n_
 * static callback, and the Register attribute names that handler. That lets a Java call reach a
 * managed subclass override: the callback finds the managed peer for the native this handle and
 * calls the virtual method.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Velrovio.Ota
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ResReadInfo']"
	[global::Android.Runtime.Register("com/velrovio/ota/ResReadInfo", DoNotGenerateAcw=true)]
	public partial class ResReadInfo : global::Java.Lang.Object
	{
		/// <summary>
		/// Returns the JNI class handle held by _members, the same handle ThresholdClass reports.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ResReadInfo']/constructor[@name='ResReadInfo' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ResReadInfo () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is nonzero only when a Java object is already attached to this peer; in that
			// case no second Java instance is created.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() rather than the fixed type lets a managed subclass get its own
			// Java class instead of a plain ResReadInfo; ()V selects the no-argument Java
			// constructor.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// TransferLocalRef hands the new local reference to this peer, which then owns it; the
			// caller must not delete it.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// For a subclass the Java constructor runs here, after SetHandle, so any callback the
			// constructor makes can already find this managed peer; the Start, SetHandle, Finish
			// order must be kept.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Cached callback delegate for isCT03DebugOK; it stays null until
		/// GetIsCT03DebugOK_BIHandler first runs.
		/// </summary>
		static Delegate? cb_isCT03DebugOK_BI;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of IsCT03DebugOK. It wraps n_IsCT03DebugOK_BI once and
		/// returns the same delegate on later calls; the check is not locked, so racing threads may
		/// each build an equivalent delegate.
		/// </summary>
		static Delegate GetIsCT03DebugOK_BIHandler ()
		{
			if (cb_isCT03DebugOK_BI is null)
				cb_isCT03DebugOK_BI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPBI_Z) n_IsCT03DebugOK_BI);
			return cb_isCT03DebugOK_BI;
		}

		/// <summary>
		/// Java-to-managed entry for isCT03DebugOK (signature BI): the Java byte arrives as sbyte
		/// and the int as int, and the virtual method's result goes back as a JNI boolean.
		/// </summary>
		static bool n_IsCT03DebugOK_BI (IntPtr jnienv, IntPtr native__this, sbyte debug_cmd, int timeout)
		{
			// DoNotTransfer because the native this reference belongs to the JNI call frame and
			// must not be freed by the peer lookup.
			var __this = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.ResReadInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsCT03DebugOK (debug_cmd, timeout);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same lazy delegate pattern as above, for isDSPCmdOK taking one int (signature I).
		/// </summary>
		static Delegate? cb_isDSPCmdOK_I;
#pragma warning disable 0169
		static Delegate GetIsDSPCmdOK_IHandler ()
		{
			if (cb_isDSPCmdOK_I is null)
				cb_isDSPCmdOK_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_IsDSPCmdOK_I);
			return cb_isDSPCmdOK_I;
		}

		static bool n_IsDSPCmdOK_I (IntPtr jnienv, IntPtr native__this, int timeout)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.ResReadInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsDSPCmdOK (timeout);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same pattern for isHA_OK with one int.
		/// </summary>
		static Delegate? cb_isHA_OK_I;
#pragma warning disable 0169
		static Delegate GetIsHA_OK_IHandler ()
		{
			if (cb_isHA_OK_I is null)
				cb_isHA_OK_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_IsHA_OK_I);
			return cb_isHA_OK_I;
		}

		static bool n_IsHA_OK_I (IntPtr jnienv, IntPtr native__this, int timeout)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.ResReadInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsHA_OK (timeout);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same pattern for isHA_event_OK with one int.
		/// </summary>
		static Delegate? cb_isHA_event_OK_I;
#pragma warning disable 0169
		static Delegate GetIsHA_event_OK_IHandler ()
		{
			if (cb_isHA_event_OK_I is null)
				cb_isHA_event_OK_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_IsHA_event_OK_I);
			return cb_isHA_event_OK_I;
		}

		static bool n_IsHA_event_OK_I (IntPtr jnienv, IntPtr native__this, int timeout)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.ResReadInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsHA_event_OK (timeout);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same pattern for isMMICmdOK with one int.
		/// </summary>
		static Delegate? cb_isMMICmdOK_I;
#pragma warning disable 0169
		static Delegate GetIsMMICmdOK_IHandler ()
		{
			if (cb_isMMICmdOK_I is null)
				cb_isMMICmdOK_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_IsMMICmdOK_I);
			return cb_isMMICmdOK_I;
		}

		static bool n_IsMMICmdOK_I (IntPtr jnienv, IntPtr native__this, int timeout)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.ResReadInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsMMICmdOK (timeout);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same pattern for the int overload of isOK; the list overload below has its own delegate
		/// because its JNI signature differs.
		/// </summary>
		static Delegate? cb_isOK_I;
#pragma warning disable 0169
		static Delegate GetIsOK_IHandler ()
		{
			if (cb_isOK_I is null)
				cb_isOK_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_IsOK_I);
			return cb_isOK_I;
		}

		static bool n_IsOK_I (IntPtr jnienv, IntPtr native__this, int timeout)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.ResReadInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsOK (timeout);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for the java.util.List overload of isOK, marshalled with the PPL_Z shape
		/// because the argument is an object reference.
		/// </summary>
		static Delegate? cb_isOK_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetIsOK_Ljava_util_List_Handler ()
		{
			if (cb_isOK_Ljava_util_List_ is null)
				cb_isOK_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsOK_Ljava_util_List_);
			return cb_isOK_Ljava_util_List_;
		}

		/// <summary>
		/// The Java list handle is wrapped as JavaList&lt;byte[]&gt; without taking ownership, so
		/// the managed IsOK override receives it as an IList of byte arrays.
		/// </summary>
		static bool n_IsOK_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listB)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.ResReadInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var listB = global::Android.Runtime.JavaList<byte[]>.FromJniHandle (native_listB, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsOK (listB);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same pattern for isOTACmdOK with one int.
		/// </summary>
		static Delegate? cb_isOTACmdOK_I;
#pragma warning disable 0169
		static Delegate GetIsOTACmdOK_IHandler ()
		{
			if (cb_isOTACmdOK_I is null)
				cb_isOTACmdOK_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_IsOTACmdOK_I);
			return cb_isOTACmdOK_I;
		}

		static bool n_IsOTACmdOK_I (IntPtr jnienv, IntPtr native__this, int timeout)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.ResReadInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsOTACmdOK (timeout);
		}
#pragma warning restore 0169

		/// <summary>
		/// Separate delegate for the two-argument isOTACmdOK overload, signature IZ: an int
		/// followed by a boolean.
		/// </summary>
		static Delegate? cb_isOTACmdOK_IZ;
#pragma warning disable 0169
		static Delegate GetIsOTACmdOK_IZHandler ()
		{
			if (cb_isOTACmdOK_IZ is null)
				cb_isOTACmdOK_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZ_Z) n_IsOTACmdOK_IZ);
			return cb_isOTACmdOK_IZ;
		}

		static bool n_IsOTACmdOK_IZ (IntPtr jnienv, IntPtr native__this, int timeout, bool is_response_fail_exception)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.ResReadInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsOTACmdOK (timeout, is_response_fail_exception);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ResReadInfo']/method[@name='isCT03DebugOK' and count(parameter)=2 and parameter[1][@type='byte'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("isCT03DebugOK", "(BI)Z", "GetIsCT03DebugOK_BIHandler")]
		public virtual unsafe bool IsCT03DebugOK (sbyte debug_cmd, int timeout)
		{
			// The id is the Java member name, a dot, then its JNI signature; _members uses it to
			// look up the method ID and cache it.
			const string __id = "isCT03DebugOK.(BI)Z";
			// The slots must follow the Java parameter order: the byte first, then the int.
			Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [2];
			__args [0] = new JniArgumentValue (debug_cmd);
			__args [1] = new JniArgumentValue (timeout);
			// When this is an instance of a managed subclass, the call is made non-virtually
			// against ResReadInfo's Java class, so base.IsCT03DebugOK from an override reaches the
			// Java code instead of looping back into the override.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ResReadInfo']/method[@name='isDSPCmdOK' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("isDSPCmdOK", "(I)Z", "GetIsDSPCmdOK_IHandler")]
		public virtual unsafe bool IsDSPCmdOK (int timeout)
		{
			// (I)Z: one int in, boolean out; the other one-int methods below follow the same
			// steps.
			const string __id = "isDSPCmdOK.(I)Z";
			Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
			__args [0] = new JniArgumentValue (timeout);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ResReadInfo']/method[@name='isHA_OK' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("isHA_OK", "(I)Z", "GetIsHA_OK_IHandler")]
		public virtual unsafe bool IsHA_OK (int timeout)
		{
			const string __id = "isHA_OK.(I)Z";
			Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
			__args [0] = new JniArgumentValue (timeout);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ResReadInfo']/method[@name='isHA_event_OK' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("isHA_event_OK", "(I)Z", "GetIsHA_event_OK_IHandler")]
		public virtual unsafe bool IsHA_event_OK (int timeout)
		{
			const string __id = "isHA_event_OK.(I)Z";
			Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
			__args [0] = new JniArgumentValue (timeout);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ResReadInfo']/method[@name='isMMICmdOK' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("isMMICmdOK", "(I)Z", "GetIsMMICmdOK_IHandler")]
		public virtual unsafe bool IsMMICmdOK (int timeout)
		{
			const string __id = "isMMICmdOK.(I)Z";
			Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
			__args [0] = new JniArgumentValue (timeout);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ResReadInfo']/method[@name='isOK' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("isOK", "(I)Z", "GetIsOK_IHandler")]
		public virtual unsafe bool IsOK (int timeout)
		{
			const string __id = "isOK.(I)Z";
			Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
			__args [0] = new JniArgumentValue (timeout);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		[global::Android.Runtime.Register ("isOK", "(Ljava/util/List;)Z", "GetIsOK_Ljava_util_List_Handler")]
		public virtual unsafe bool IsOK (global::System.Collections.Generic.IList<byte[]>? listB)
		{
			const string __id = "isOK.(Ljava/util/List;)Z";
			// Converts the managed list into a Java list and returns a local reference that this
			// method owns and must delete.
			IntPtr native_listB = global::Android.Runtime.JavaList<byte[]>.ToLocalJniHandle (listB);
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_listB);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Deleted in finally so the local reference is released even when the Java call
				// throws, since the JNI local reference table has limited room.
				JNIEnv.DeleteLocalRef (native_listB);
				// Keeps listB from being collected until the Java call has finished with the
				// handle made from it.
				global::System.GC.KeepAlive (listB);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ResReadInfo']/method[@name='isOTACmdOK' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("isOTACmdOK", "(I)Z", "GetIsOTACmdOK_IHandler")]
		public virtual unsafe bool IsOTACmdOK (int timeout)
		{
			const string __id = "isOTACmdOK.(I)Z";
			Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
			__args [0] = new JniArgumentValue (timeout);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ResReadInfo']/method[@name='isOTACmdOK' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("isOTACmdOK", "(IZ)Z", "GetIsOTACmdOK_IZHandler")]
		public virtual unsafe bool IsOTACmdOK (int timeout, bool is_response_fail_exception)
		{
			// Two-slot array, signature (IZ)Z: timeout first, then the flag as a JNI boolean.
			const string __id = "isOTACmdOK.(IZ)Z";
			Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [2];
			__args [0] = new JniArgumentValue (timeout);
			__args [1] = new JniArgumentValue (is_response_fail_exception);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		/// <summary>
		/// The lookup table for this class, pairing the JNI class name with the managed type; every
		/// JNI call, field access and construction of ResReadInfo goes through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/velrovio/ota/ResReadInfo", typeof (global::Com.Velrovio.Ota.ResReadInfo));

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
		/// Used when wrapping an existing Java object; transfer states whether this peer takes over
		/// the given reference.
		/// </summary>
		protected ResReadInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
