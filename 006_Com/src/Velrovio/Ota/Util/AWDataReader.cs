/*
 * Binds the Java class com/velrovio/ota/util/AWDataReader, which is constructed over a
 * java.io.InputStream. Each call to isEOF, ReadByte, ReadBytes, ReadInt16 or ReadInt32 is
 * forwarded to Java through _members. A .NET Stream passed to the constructor or to the Is setter
 * is adapted into a Java InputStream, and the Is getter wraps the Java stream back as a .NET
 * Stream. As in the other bindings, the n_ static callbacks and their cached delegates let Java
 * calls reach managed overrides of these methods.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Velrovio.Ota.Util
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrovio.ota.util']/class[@name='AWDataReader']"
	[global::Android.Runtime.Register("com/velrovio/ota/util/AWDataReader", DoNotGenerateAcw=true)]
	public partial class AWDataReader : global::Java.Lang.Object
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.util']/class[@name='AWDataReader']/field[@name='_is']"
		[Register ("_is")]
		public global::System.IO.Stream? Is {
			// InputStreamInvoker wraps the Java InputStream held in _is as a .NET Stream and takes
			// over the new local reference.
			get {
				const string __id = "_is.Ljava/io/InputStream;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.InputStreamInvoker.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "_is.Ljava/io/InputStream;";
				// InputStreamAdapter turns the .NET Stream into a Java InputStream handle; that
				// local reference is deleted in finally after the field is set.
				IntPtr native_value = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (value);
				try {
					var __val = new JniObjectReference (native_value);
					_members.InstanceFields.SetValue (__id, this, __val);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota.util']/class[@name='AWDataReader']/constructor[@name='AWDataReader' and count(parameter)=1 and parameter[1][@type='java.io.InputStream']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/io/InputStream;)V", "")]
		public unsafe AWDataReader (global::System.IO.Stream? @is) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skip construction when a Java object is already attached to this peer.
			if (Handle != IntPtr.Zero)
				return;

			// The Stream is adapted to a Java InputStream local reference and passed as the single
			// constructor argument.
			IntPtr native_is = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (@is);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_is);
				// GetType() lets a managed subclass be created with its own Java class.
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/io/InputStream;)V", this.GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// The same argument array is passed again because, for a subclass, the Java
				// constructor with its InputStream argument runs here.
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/io/InputStream;)V", this, __args);
			} finally {
				// Frees the adapter's local reference, and KeepAlive below keeps @is reachable
				// until the Java constructor has returned.
				JNIEnv.DeleteLocalRef (native_is);
				global::System.GC.KeepAlive (@is);
			}
		}

		static Delegate? cb_isEOF;
#pragma warning disable 0169
		static Delegate GetIsEOFHandler ()
		{
			if (cb_isEOF is null)
				cb_isEOF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsEOF);
			return cb_isEOF;
		}

		/// <summary>
		/// Callback for isEOF; it returns the managed property's value, so an override of IsEOF
		/// answers Java callers too.
		/// </summary>
		static bool n_IsEOF (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Util.AWDataReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsEOF;
		}
#pragma warning restore 0169

		static Delegate? cb_ReadByte;
#pragma warning disable 0169
		static Delegate GetReadByteHandler ()
		{
			if (cb_ReadByte is null)
				cb_ReadByte = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_B) n_ReadByte);
			return cb_ReadByte;
		}

		/// <summary>
		/// Java byte is signed, so the callback returns sbyte: a byte with all bits set arrives as
		/// -1.
		/// </summary>
		static sbyte n_ReadByte (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Util.AWDataReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ReadByte ();
		}
#pragma warning restore 0169

		static Delegate? cb_ReadBytes_I;
#pragma warning disable 0169
		static Delegate GetReadBytes_IHandler ()
		{
			if (cb_ReadBytes_I is null)
				cb_ReadBytes_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_ReadBytes_I);
			return cb_ReadBytes_I;
		}

		/// <summary>
		/// The managed result of ReadBytes is turned into a new Java array with JNIEnv.NewArray,
		/// and that array's handle is returned to Java.
		/// </summary>
		static IntPtr n_ReadBytes_I (IntPtr jnienv, IntPtr native__this, int n)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Util.AWDataReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.NewArray (__this.ReadBytes (n));
		}
#pragma warning restore 0169

		static Delegate? cb_ReadInt16;
#pragma warning disable 0169
		static Delegate GetReadInt16Handler ()
		{
			if (cb_ReadInt16 is null)
				cb_ReadInt16 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_S) n_ReadInt16);
			return cb_ReadInt16;
		}

		static short n_ReadInt16 (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Util.AWDataReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ReadInt16 ();
		}
#pragma warning restore 0169

		static Delegate? cb_ReadInt32;
#pragma warning disable 0169
		static Delegate GetReadInt32Handler ()
		{
			if (cb_ReadInt32 is null)
				cb_ReadInt32 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_ReadInt32);
			return cb_ReadInt32;
		}

		static int n_ReadInt32 (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Util.AWDataReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ReadInt32 ();
		}
#pragma warning restore 0169

		/// <summary>
		/// A property because the Java method isEOF takes no arguments; each read calls into Java,
		/// and the answer is never cached.
		/// </summary>
		public virtual unsafe bool IsEOF {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.util']/class[@name='AWDataReader']/method[@name='isEOF' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isEOF", "()Z", "GetIsEOFHandler")]
			get {
				const string __id = "isEOF.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.util']/class[@name='AWDataReader']/method[@name='ReadByte' and count(parameter)=0]"
		[global::Android.Runtime.Register ("ReadByte", "()B", "GetReadByteHandler")]
		public virtual unsafe sbyte ReadByte ()
		{
			const string __id = "ReadByte.()B";

			// Uses the sbyte invoker to match the ()B signature.
			var __rm = _members.InstanceMethods.InvokeVirtualSByteMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.util']/class[@name='AWDataReader']/method[@name='ReadBytes' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("ReadBytes", "(I)[B", "GetReadBytes_IHandler")]
		public virtual unsafe byte[]? ReadBytes (int n)
		{
			const string __id = "ReadBytes.(I)[B";

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (n);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// GetArray turns the returned Java byte[] into a managed byte array and takes over the
			// local reference; the nullable return type covers a null Java result.
			return (byte[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.util']/class[@name='AWDataReader']/method[@name='ReadInt16' and count(parameter)=0]"
		[global::Android.Runtime.Register ("ReadInt16", "()S", "GetReadInt16Handler")]
		public virtual unsafe short ReadInt16 ()
		{
			const string __id = "ReadInt16.()S";

			// ()S: a Java short maps directly to a C# short.
			var __rm = _members.InstanceMethods.InvokeVirtualInt16Method (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.util']/class[@name='AWDataReader']/method[@name='ReadInt32' and count(parameter)=0]"
		[global::Android.Runtime.Register ("ReadInt32", "()I", "GetReadInt32Handler")]
		public virtual unsafe int ReadInt32 ()
		{
			const string __id = "ReadInt32.()I";

			// ()I: a Java int maps directly to a C# int.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// The lookup table for AWDataReader that every field access, constructor call and method
		/// call in this class goes through.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/velrovio/ota/util/AWDataReader", typeof (global::Com.Velrovio.Ota.Util.AWDataReader));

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
		/// Wraps an existing Java AWDataReader; transfer says whether this peer owns the reference.
		/// </summary>
		protected AWDataReader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
