/*
 * Wraps a Java object that implements IOTAerDelegate so managed code can call its seven methods,
 * and supplies the native entry points through which Java calls reach a managed implementation.
 * The constructor checks the handle's Java type, then keeps a global reference to the object's
 * runtime class, and every method ID is looked up lazily against that class. Each interface method
 * has two paths. Outgoing, the managed method packs its arguments into JValue slots and calls
 * CallVoidMethod. Incoming, a Get...Handler method, named in the interface's Register attributes,
 * creates and caches a delegate to an n_ method, which finds the managed peer for the Java this
 * and forwards the call.
 */
using System;
using System.Runtime.CompilerServices;


using Android.Runtime;

namespace Com.Selrimex.Galdelio {
	[global::Android.Runtime.Register ("com/selrimex/galdelio/IOTAerDelegate", DoNotGenerateAcw=true)]
	internal partial class IOTAerDelegateInvoker : global::Java.Lang.Object, global::Com.Selrimex.Galdelio.IOTAerDelegate {

		/// <summary>
		/// Peer metadata shared by every instance; java_class_ref is read from it, so the type
		/// check in Validate uses the interface class itself, not any implementing class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/selrimex/galdelio/IOTAerDelegate", typeof (IOTAerDelegateInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the per-instance runtime class rather than the static interface class, so
		/// lookups go through the concrete Java class of the wrapped object.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference owned by this instance: set in the constructor and released in Dispose;
		/// all the id_ fields are resolved against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed object for the handle through the runtime's peer lookup; transfer
		/// states how the handle's reference ownership is to be treated.
		/// </summary>
		public static global::Com.Selrimex.Galdelio.IOTAerDelegate GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.IOTAerDelegate> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, so a handle whose object does not implement the
		/// interface fails with an InvalidCastException naming its real class before any wrapper
		/// state is set up.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.selrimex.galdelio.IOTAerDelegate"));
			return handle;
		}

		/// <summary>
		/// Zeroing class_ref after deleting it makes a second Dispose skip the delete, so the same
		/// global reference is never released twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// GetObjectClass yields a local reference that is valid only within the current JNI frame;
		/// promoting it to a global one keeps it usable across later calls, and the local copy is
		/// deleted at once so it does not occupy a local reference slot.
		/// </summary>
		public IOTAerDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Holding the delegate in a static field means every registration reuses one instance and
		/// it stays reachable while native code can call it.
		/// </summary>
		static Delegate cb_onComplete;
#pragma warning disable 0169
		static Delegate GetOnCompleteHandler ()
		{
			if (cb_onComplete == null)
				cb_onComplete = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnComplete);
			return cb_onComplete;
		}

		/// <summary>
		/// Entry point for Java calls to onComplete: DoNotTransfer leaves the incoming reference
		/// owned by the JVM while the managed peer is looked up and invoked.
		/// </summary>
		static void n_OnComplete (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selrimex.Galdelio.IOTAerDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.IOTAerDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnComplete ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero means the method ID has not been looked up yet; the first call resolves it and
		/// later calls reuse it.
		/// </summary>
		IntPtr id_onComplete;
		public void OnComplete ()
		{
			if (id_onComplete == IntPtr.Zero)
				id_onComplete = JNIEnv.GetMethodID (class_ref, "onComplete", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onComplete);
		}

		static Delegate cb_onFailed_IILjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnFailed_IILjava_lang_String_Handler ()
		{
			if (cb_onFailed_IILjava_lang_String_ == null)
				cb_onFailed_IILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIL_V) n_OnFailed_IILjava_lang_String_);
			return cb_onFailed_IILjava_lang_String_;
		}

		/// <summary>
		/// The string argument arrives as a JNI reference and is converted to a managed string with
		/// DoNotTransfer, since that reference belongs to the caller.
		/// </summary>
		static void n_OnFailed_IILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, IntPtr native_p2)
		{
			global::Com.Selrimex.Galdelio.IOTAerDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.IOTAerDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OnFailed (p0, p1, p2!);
		}
#pragma warning restore 0169

		IntPtr id_onFailed_IILjava_lang_String_;
		/// <summary>
		/// For OnFailed(2, 5, "x") the slots become 2, 5 and the handle of a new Java string, in
		/// the order the "(IILjava/lang/String;)V" signature declares.
		/// </summary>
		public unsafe void OnFailed (int p0, int p1, string? p2)
		{
			if (id_onFailed_IILjava_lang_String_ == IntPtr.Zero)
				id_onFailed_IILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onFailed", "(IILjava/lang/String;)V");
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// The argument block lives on the stack for this call only, and its size must equal
			// the parameter count of the signature.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (native_p2);
			JNIEnv.CallVoidMethod (Handle, id_onFailed_IILjava_lang_String_, __args);
			// The Java string was created by this method, so its local reference is released here
			// after the call.
			JNIEnv.DeleteLocalRef (native_p2);
		}

		static Delegate cb_onProgressUpdate_F;
#pragma warning disable 0169
		static Delegate GetOnProgressUpdate_FHandler ()
		{
			if (cb_onProgressUpdate_F == null)
				cb_onProgressUpdate_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_OnProgressUpdate_F);
			return cb_onProgressUpdate_F;
		}

		static void n_OnProgressUpdate_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Selrimex.Galdelio.IOTAerDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.IOTAerDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnProgressUpdate (p0);
		}
#pragma warning restore 0169

		IntPtr id_onProgressUpdate_F;
		/// <summary>
		/// The float goes through a single JValue slot to match the "(F)V" signature.
		/// </summary>
		public unsafe void OnProgressUpdate (float p0)
		{
			if (id_onProgressUpdate_F == IntPtr.Zero)
				id_onProgressUpdate_F = JNIEnv.GetMethodID (class_ref, "onProgressUpdate", "(F)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_onProgressUpdate_F, __args);
		}

		static Delegate cb_onRequestConnectionPriorityBalanced;
#pragma warning disable 0169
		static Delegate GetOnRequestConnectionPriorityBalancedHandler ()
		{
			if (cb_onRequestConnectionPriorityBalanced == null)
				cb_onRequestConnectionPriorityBalanced = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnRequestConnectionPriorityBalanced);
			return cb_onRequestConnectionPriorityBalanced;
		}

		static void n_OnRequestConnectionPriorityBalanced (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selrimex.Galdelio.IOTAerDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.IOTAerDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnRequestConnectionPriorityBalanced ();
		}
#pragma warning restore 0169

		IntPtr id_onRequestConnectionPriorityBalanced;
		public void OnRequestConnectionPriorityBalanced ()
		{
			if (id_onRequestConnectionPriorityBalanced == IntPtr.Zero)
				id_onRequestConnectionPriorityBalanced = JNIEnv.GetMethodID (class_ref, "onRequestConnectionPriorityBalanced", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onRequestConnectionPriorityBalanced);
		}

		static Delegate cb_onRequestConnectionPriorityHigh;
#pragma warning disable 0169
		static Delegate GetOnRequestConnectionPriorityHighHandler ()
		{
			if (cb_onRequestConnectionPriorityHigh == null)
				cb_onRequestConnectionPriorityHigh = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnRequestConnectionPriorityHigh);
			return cb_onRequestConnectionPriorityHigh;
		}

		static void n_OnRequestConnectionPriorityHigh (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selrimex.Galdelio.IOTAerDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.IOTAerDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnRequestConnectionPriorityHigh ();
		}
#pragma warning restore 0169

		IntPtr id_onRequestConnectionPriorityHigh;
		public void OnRequestConnectionPriorityHigh ()
		{
			if (id_onRequestConnectionPriorityHigh == IntPtr.Zero)
				id_onRequestConnectionPriorityHigh = JNIEnv.GetMethodID (class_ref, "onRequestConnectionPriorityHigh", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onRequestConnectionPriorityHigh);
		}

		static Delegate cb_onRequestConnectionPriorityLowPower;
#pragma warning disable 0169
		static Delegate GetOnRequestConnectionPriorityLowPowerHandler ()
		{
			if (cb_onRequestConnectionPriorityLowPower == null)
				cb_onRequestConnectionPriorityLowPower = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnRequestConnectionPriorityLowPower);
			return cb_onRequestConnectionPriorityLowPower;
		}

		static void n_OnRequestConnectionPriorityLowPower (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selrimex.Galdelio.IOTAerDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.IOTAerDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnRequestConnectionPriorityLowPower ();
		}
#pragma warning restore 0169

		IntPtr id_onRequestConnectionPriorityLowPower;
		public void OnRequestConnectionPriorityLowPower ()
		{
			if (id_onRequestConnectionPriorityLowPower == IntPtr.Zero)
				id_onRequestConnectionPriorityLowPower = JNIEnv.GetMethodID (class_ref, "onRequestConnectionPriorityLowPower", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onRequestConnectionPriorityLowPower);
		}

		static Delegate cb_onWrite_arrayBI;
#pragma warning disable 0169
		static Delegate GetOnWrite_arrayBIHandler ()
		{
			if (cb_onWrite_arrayBI == null)
				cb_onWrite_arrayBI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnWrite_arrayBI);
			return cb_onWrite_arrayBI;
		}

		/// <summary>
		/// Converts the Java byte array reference into a managed byte[] without taking ownership of
		/// the reference, then forwards it with the int.
		/// </summary>
		static void n_OnWrite_arrayBI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Selrimex.Galdelio.IOTAerDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.IOTAerDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.OnWrite (p0!, p1);
		}
#pragma warning restore 0169

		IntPtr id_onWrite_arrayBI;
		/// <summary>
		/// A Java byte array is built from p0 and passed with p1 as the two slots required by
		/// "([BI)V".
		/// </summary>
		public unsafe void OnWrite (byte[]? p0, int p1)
		{
			if (id_onWrite_arrayBI == IntPtr.Zero)
				id_onWrite_arrayBI = JNIEnv.GetMethodID (class_ref, "onWrite", "([BI)V");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_onWrite_arrayBI, __args);
			// On a non-null p0, CopyArray writes the Java array's contents back into p0 after the
			// call, so changes made by the Java method reach the caller's array, and then the
			// local reference is released.
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}
