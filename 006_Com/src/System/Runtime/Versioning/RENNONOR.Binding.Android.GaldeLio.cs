/*
 * Lets .NET code on Android drive a Java over-the-air update client and receive its events, with
 * each call crossing JNI. BuildConfig and OTAer each keep one static peer-members table keyed by
 * their Java class name, and every constructor, field access and method call resolves its Java
 * member through it by name plus JNI signature. IOTAerDelegateInvoker wraps any Java object that
 * implements the delegate interface, holding a global reference to that object's class and caching
 * method IDs per instance until Dispose releases the reference. Calls from Java enter through
 * static n_ methods, which find the managed peer and call the matching managed method. An OTAer
 * must be constructed before any of its instance members are used.
 */
using System;
using System.Runtime.Versioning;
using Android.Runtime;
using Java.Interop;

namespace System.Runtime.Versioning {
	/// <summary>
	/// Usages of this attribute are dropped at build time unless a NEVER symbol is defined, so
	/// [SupportedOSPlatform] compiles but leaves nothing in metadata.
	/// </summary>
	[global::System.Diagnostics.ConditionalAttribute ("NEVER")]
	[global::System.AttributeUsageAttribute ((global::System.AttributeTargets) (2047), AllowMultiple=true, Inherited=false)]
	sealed class SupportedOSPlatformAttribute : global::System.Attribute {
		/// <summary>
		/// The platform name is accepted and discarded; the attribute carries no state.
		/// </summary>
		public SupportedOSPlatformAttribute (string platformName) {}
	}
}

namespace Java.Interop {
	/// <summary>
	/// Holds package-to-type registration for the runtime's Java-to-managed type lookup.
	/// </summary>
	class __TypeRegistrations {
		/// <summary>
		/// Both arrays are empty, so no Java package prefix is tied to a lookup function and the
		/// registration adds no mappings.
		/// </summary>
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new string[]{
					},
					new global::System.Converter<string, global::System.Type>[]{
					}
			);
		}

		/// <summary>
		/// Resolves a Java type name to a managed Type through a flat mapping array, returning null
		/// at either stage if nothing matches.
		/// </summary>
		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			var caseSensitiveKey = TypeManager.LookupTypeMapping (mappings, javaType);
			// No entry for the Java name in the mapping array, so there is no type to load.
			if (caseSensitiveKey == null) {
				return null;
			}
			// This Type.GetType overload returns null rather than throwing when the resolved name
			// cannot be loaded.
			return global::System.Type.GetType (caseSensitiveKey);
		}
	}
}

namespace Com.Selrimex.Galdelio {
	/// <summary>
	/// This class contains build related constants.
	/// </summary>
	[global::Android.Runtime.Register ("com/selrimex/galdelio/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {
		/// <summary>The buildtype name.</summary>
		[global::Android.Runtime.Register ("BUILD_TYPE")]
		public const string BuildType = (string) "release";

		/// <summary>Whether the library is debuggable.</summary>
		[global::Android.Runtime.Register ("DEBUG")]
		public const bool Debug = (bool) false;

		/// <summary>The library package name.</summary>
		[global::Android.Runtime.Register ("LIBRARY_PACKAGE_NAME")]
		public const string LibraryPackageName = (string) "com.selrimex.galdelio";
		/// <summary>
		/// JNI handle of the Java class, taken from the shared peer-members table; the new modifier
		/// hides the base member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// The handle belongs to the peer-members table, so callers must not delete it.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Base-class JNI helpers read this table to resolve fields and methods against this Java
		/// class rather than a base class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the runtime which Java class and managed type this
		/// binding stands for when it chooses how to dispatch calls.
		/// </summary>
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
		/// Wraps an existing Java reference; transfer states whether the wrapper takes ownership of
		/// that handle or only borrows it.
		/// </summary>
		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Created once per type and shared by all instances; every member lookup for this class
		/// goes through this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/selrimex/galdelio/BuildConfig", typeof (BuildConfig));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.selrimex.galdelio']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Handle is already set when the runtime builds this peer for a Java-created object,
			// so creating a second Java instance would orphan the first.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() lets a managed subclass be created as its own Java type instead of
			// the base BuildConfig.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle must be set before FinishCreateInstance runs, because the Java
			// constructor call uses this wrapper's handle.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java no-argument constructor on the object allocated in
			// StartCreateInstance.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

	}


	/// <summary>This interface defines what events that the OTA control instance will provide.</summary>
	/// <docs>
	/// @see    OTAer
	/// </docs>
	[global::Android.Runtime.Register ("com/selrimex/galdelio/IOTAerDelegate", DoNotGenerateAcw=true)]
	public abstract class OTAerDelegate : global::Java.Lang.Object {
		/// <summary>
		/// Each constant is registered under its Java field name; as const values they are copied
		/// into any assembly that reads them, so a changed Java value also needs a rebuild of those
		/// assemblies.
		/// </summary>
		[global::Android.Runtime.Register ("ERROR_FAILED_MALFORMED_IMAGE_BUFF")]
		public const int ErrorFailedMalformedImageBuff = (int) 2;
		[global::Android.Runtime.Register ("ERROR_FAILED_READ_IMAGE_BUFF")]
		public const int ErrorFailedReadImageBuff = (int) 1;
		[global::Android.Runtime.Register ("ERROR_FAILED_UNKNOWN")]
		public const int ErrorFailedUnknown = (int) 255;
		[global::Android.Runtime.Register ("ERROR_FAILED_WRITING_TO_DEVICE")]
		public const int ErrorFailedWritingToDevice = (int) 3;
		[global::Android.Runtime.Register ("ERROR_FORCED_DISCONNECT")]
		public const int ErrorForcedDisconnect = (int) 5;
		[global::Android.Runtime.Register ("ERROR_GRS_DISCONNECT")]
		public const int ErrorGrsDisconnect = (int) 6;
		[global::Android.Runtime.Register ("ERROR_SCAN_FAILED")]
		public const int ErrorScanFailed = (int) 7;
		/// <summary>
		/// The internal constructor keeps outside code from deriving from or creating this type, so
		/// it serves only to hold the constants.
		/// </summary>
		internal OTAerDelegate () {}
	}


	/// <summary>This interface defines what events that the OTA control instance will provide.</summary>
	/// <docs>
	/// @see    OTAer
	/// </docs>
	[global::Android.Runtime.Register ("com/selrimex/galdelio/IOTAerDelegate", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'OTAerDelegate' type. This type will be removed in a future release.", true)]
	public abstract class OTAerDelegateConsts : global::Com.Selrimex.Galdelio.OTAerDelegate {

		/// <summary>
		/// The private constructor and the error-level Obsolete attribute together prevent any
		/// construction or use of this type.
		/// </summary>
		private OTAerDelegateConsts () : base ()
		{
		}
	}


	/// <summary>
	/// Used when a Java object implements the delegate interface but has no managed implementation;
	/// each interface call is forwarded to the Java object through JNI.
	/// </summary>
	[global::Android.Runtime.Register ("com/selrimex/galdelio/IOTAerDelegate", DoNotGenerateAcw=true)]
	internal class IOTAerDelegateInvoker : global::Java.Lang.Object, global::Com.Selrimex.Galdelio.IOTAerDelegate {
		/// <summary>
		/// Keyed by the interface name, so java_class_ref points at the interface rather than the
		/// object's concrete class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/selrimex/galdelio/IOTAerDelegate", typeof (IOTAerDelegateInvoker));

		/// <summary>
		/// The interface class handle that Validate checks incoming objects against.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Returns the per-instance concrete class, not the interface, so dispatch is resolved
			// against the object's real Java type.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete Java class; every method ID below is
		/// looked up against it, and Dispose deletes it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the existing managed peer for the handle or creates one, applying transfer to
		/// decide who owns the reference.
		/// </summary>
		public static new global::Com.Selrimex.Galdelio.IOTAerDelegate GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.IOTAerDelegate> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor's base call, so an object that does not implement the
		/// interface is rejected before any wrapper state exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// The message names the object's actual Java class, which shows what was passed
			// instead of the interface.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.selrimex.galdelio.IOTAerDelegate"));
			return handle;
		}

		/// <summary>
		/// The class reference is deleted before the base dispose, and zeroing it keeps a second
		/// Dispose from deleting the same reference again.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs first, so by the time this body executes Handle is known to implement the
		/// interface.
		/// </summary>
		public IOTAerDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is only valid in the current JNI
			// frame; it is promoted to a global reference so later calls can use it.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is deleted right away so it does not take up a slot in the JNI
			// local reference table.
			JNIEnv.DeleteLocalRef (local_ref);
		}
		/// <summary>
		/// One delegate shared by all instances, created on first request and reused afterwards.
		/// </summary>
		static Delegate cb_onComplete;
#pragma warning disable 0169
		/// <summary>
		/// Builds the JNI-callable wrapper around n_OnComplete lazily; repeated requests return the
		/// cached delegate.
		/// </summary>
		static Delegate GetOnCompleteHandler ()
		{
			if (cb_onComplete == null)
				cb_onComplete = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnComplete);
			return cb_onComplete;
		}

		/// <summary>
		/// Java calls this with its environment and receiver; DoNotTransfer borrows the receiver
		/// handle, so the Java caller keeps ownership.
		/// </summary>
		static void n_OnComplete (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selrimex.Galdelio.IOTAerDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.IOTAerDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnComplete ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero until the first OnComplete call looks up the method ID, then reused for every later
		/// call on this instance.
		/// </summary>
		IntPtr id_onComplete;
		public void OnComplete ()
		{
			if (id_onComplete == IntPtr.Zero)
				id_onComplete = JNIEnv.GetMethodID (class_ref, "onComplete", "()V");
			// No argument array is passed because the signature ()V takes no parameters.
			JNIEnv.CallVoidMethod  (Handle, id_onComplete);
		}

		/// <summary>
		/// Shared delegate for onFailed, created on first request by the getter below.
		/// </summary>
		static Delegate cb_onFailed_IILjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnFailed_IILjava_lang_String_Handler ()
		{
			if (cb_onFailed_IILjava_lang_String_ == null)
				cb_onFailed_IILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIL_V) n_OnFailed_IILjava_lang_String_);
			return cb_onFailed_IILjava_lang_String_;
		}

		/// <summary>
		/// The two ints pass through unchanged; only the Java string needs converting to a managed
		/// string.
		/// </summary>
		static void n_OnFailed_IILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, IntPtr native_p2)
		{
			global::Com.Selrimex.Galdelio.IOTAerDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.IOTAerDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The string handle is borrowed, so the Java caller still owns and frees it.
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OnFailed (p0, p1, p2);
		}
#pragma warning restore 0169

		IntPtr id_onFailed_IILjava_lang_String_;
		/// <summary>
		/// Forwards a failure event to the Java object; the arguments must match the signature, two
		/// ints then a String.
		/// </summary>
		public unsafe void OnFailed (int p0, int p1, string p2)
		{
			if (id_onFailed_IILjava_lang_String_ == IntPtr.Zero)
				id_onFailed_IILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onFailed", "(IILjava/lang/String;)V");
			// Creates a Java copy of p2 as a local reference, which is deleted once the call
			// returns.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// Three slots, one per parameter in (IILjava/lang/String;)V, filled in declaration
			// order.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (native_p2);
			JNIEnv.CallVoidMethod  (Handle, id_onFailed_IILjava_lang_String_, __args);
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

		/// <summary>
		/// Receives a float progress value from Java and hands it to the managed implementation
		/// unchanged.
		/// </summary>
		static void n_OnProgressUpdate_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Selrimex.Galdelio.IOTAerDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.IOTAerDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnProgressUpdate (p0);
		}
#pragma warning restore 0169

		IntPtr id_onProgressUpdate_F;
		/// <summary>
		/// Passes the float as the single argument of the (F)V signature.
		/// </summary>
		public unsafe void OnProgressUpdate (float p0)
		{
			if (id_onProgressUpdate_F == IntPtr.Zero)
				id_onProgressUpdate_F = JNIEnv.GetMethodID (class_ref, "onProgressUpdate", "(F)V");
			// One stack slot, enough for the single float argument.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_onProgressUpdate_F, __args);
		}

		/// <summary>
		/// Shared delegate for onRequestConnectionPriorityBalanced, built on first request.
		/// </summary>
		static Delegate cb_onRequestConnectionPriorityBalanced;
#pragma warning disable 0169
		static Delegate GetOnRequestConnectionPriorityBalancedHandler ()
		{
			if (cb_onRequestConnectionPriorityBalanced == null)
				cb_onRequestConnectionPriorityBalanced = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnRequestConnectionPriorityBalanced);
			return cb_onRequestConnectionPriorityBalanced;
		}

		/// <summary>
		/// Dispatches a no-argument Java callback to the managed implementation.
		/// </summary>
		static void n_OnRequestConnectionPriorityBalanced (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selrimex.Galdelio.IOTAerDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.IOTAerDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnRequestConnectionPriorityBalanced ();
		}
#pragma warning restore 0169

		IntPtr id_onRequestConnectionPriorityBalanced;
		/// <summary>
		/// Calls the Java method with no arguments, looking up its method ID on the first call.
		/// </summary>
		public void OnRequestConnectionPriorityBalanced ()
		{
			if (id_onRequestConnectionPriorityBalanced == IntPtr.Zero)
				id_onRequestConnectionPriorityBalanced = JNIEnv.GetMethodID (class_ref, "onRequestConnectionPriorityBalanced", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_onRequestConnectionPriorityBalanced);
		}

		/// <summary>
		/// Shared delegate for onRequestConnectionPriorityHigh, built on first request.
		/// </summary>
		static Delegate cb_onRequestConnectionPriorityHigh;
#pragma warning disable 0169
		static Delegate GetOnRequestConnectionPriorityHighHandler ()
		{
			if (cb_onRequestConnectionPriorityHigh == null)
				cb_onRequestConnectionPriorityHigh = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnRequestConnectionPriorityHigh);
			return cb_onRequestConnectionPriorityHigh;
		}

		/// <summary>
		/// Dispatches a no-argument Java callback to the managed implementation.
		/// </summary>
		static void n_OnRequestConnectionPriorityHigh (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selrimex.Galdelio.IOTAerDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.IOTAerDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnRequestConnectionPriorityHigh ();
		}
#pragma warning restore 0169

		IntPtr id_onRequestConnectionPriorityHigh;
		/// <summary>
		/// Calls the Java method with no arguments, looking up its method ID on the first call.
		/// </summary>
		public void OnRequestConnectionPriorityHigh ()
		{
			if (id_onRequestConnectionPriorityHigh == IntPtr.Zero)
				id_onRequestConnectionPriorityHigh = JNIEnv.GetMethodID (class_ref, "onRequestConnectionPriorityHigh", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_onRequestConnectionPriorityHigh);
		}

		/// <summary>
		/// Shared delegate for onRequestConnectionPriorityLowPower, built on first request.
		/// </summary>
		static Delegate cb_onRequestConnectionPriorityLowPower;
#pragma warning disable 0169
		static Delegate GetOnRequestConnectionPriorityLowPowerHandler ()
		{
			if (cb_onRequestConnectionPriorityLowPower == null)
				cb_onRequestConnectionPriorityLowPower = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnRequestConnectionPriorityLowPower);
			return cb_onRequestConnectionPriorityLowPower;
		}

		/// <summary>
		/// Dispatches a no-argument Java callback to the managed implementation.
		/// </summary>
		static void n_OnRequestConnectionPriorityLowPower (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selrimex.Galdelio.IOTAerDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.IOTAerDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnRequestConnectionPriorityLowPower ();
		}
#pragma warning restore 0169

		IntPtr id_onRequestConnectionPriorityLowPower;
		/// <summary>
		/// Calls the Java method with no arguments, looking up its method ID on the first call.
		/// </summary>
		public void OnRequestConnectionPriorityLowPower ()
		{
			if (id_onRequestConnectionPriorityLowPower == IntPtr.Zero)
				id_onRequestConnectionPriorityLowPower = JNIEnv.GetMethodID (class_ref, "onRequestConnectionPriorityLowPower", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_onRequestConnectionPriorityLowPower);
		}

		/// <summary>
		/// Shared delegate for onWrite, whose signature is ([BI)V: a byte array and an int.
		/// </summary>
		static Delegate cb_onWrite_arrayBI;
#pragma warning disable 0169
		static Delegate GetOnWrite_arrayBIHandler ()
		{
			if (cb_onWrite_arrayBI == null)
				cb_onWrite_arrayBI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnWrite_arrayBI);
			return cb_onWrite_arrayBI;
		}

		static void n_OnWrite_arrayBI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Selrimex.Galdelio.IOTAerDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.IOTAerDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java byte array into a new managed array; the managed code works on this
			// copy, not on Java memory.
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.OnWrite (p0, p1);
			// Copies the managed array back so changes made by OnWrite reach the Java caller; for
			// example, setting p0[0] to 7 leaves 7 in the Java array's first element.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		IntPtr id_onWrite_arrayBI;
		/// <summary>
		/// Sends a byte buffer and an int to the Java object, and changes the Java side makes to
		/// the buffer are copied back into p0.
		/// </summary>
		public unsafe void OnWrite (byte[] p0, int p1)
		{
			if (id_onWrite_arrayBI == IntPtr.Zero)
				id_onWrite_arrayBI = JNIEnv.GetMethodID (class_ref, "onWrite", "([BI)V");
			// Copies p0 into a new Java array held as a local reference.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_onWrite_arrayBI, __args);
			// When p0 is null, neither the copy-back nor the local reference deletion runs.
			if (p0 != null) {
				// Copy-back has to happen before the delete, since the Java array cannot be read
				// once its reference is freed.
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}


	/// <summary>Represents an Over The Air Update (OTA) client control.</summary>
	[global::Android.Runtime.Register ("com/selrimex/galdelio/OTAer", DoNotGenerateAcw=true)]
	public class OTAer : global::Java.Lang.Object, global::Com.Velrovio.Ota.Velrovio_ble_util.IBLEConnStateListener {

	// Metadata.xml XPath field reference: path="/api/package[@name='com.selrimex.galdelio']/class[@name='OTAer']/field[@name='delegate']"
		[global::Android.Runtime.Register ("delegate")]
		public global::Com.Selrimex.Galdelio.IOTAerDelegate Delegate {
			// Reads the Java instance field by its name and type signature on each access, so the
			// result reflects the field's current value.
			get {
				const string __id = "delegate.Lcom/selrimex/galdelio/IOTAerDelegate;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// TransferLocalRef hands the local reference from the field read to the wrapper,
				// which frees it.
				return global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.IOTAerDelegate> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			} set {
				const string __id = "delegate.Lcom/selrimex/galdelio/IOTAerDelegate;";
				// Creates a temporary local reference for the value's Java object; the field keeps
				// its own reference after SetValue.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					// Runs even if SetValue throws, so the temporary reference is never leaked.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.selrimex.galdelio']/class[@name='OTAer']/field[@name='otaLogs']"
		[global::Android.Runtime.Register ("otaLogs")]
		public static string OtaLogs {
			// Static Java field, so no instance is needed; each read converts the current Java
			// string to a new managed string.
			get {
				const string __id = "otaLogs.Ljava/lang/String;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				// The trailing ! only silences the nullable warning and does not check the value.
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			} set {
				const string __id = "otaLogs.Ljava/lang/String;";
				// Creates a Java string copy of value, which is freed in the finally block whether
				// or not SetValue succeeds.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.StaticFields.SetValue (__id, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		/// <summary>
		/// JNI handle of the Java class, owned by the peer-members table.
		/// </summary>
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
		/// Used by the runtime to wrap an existing Java object; subclasses can pass through to it.
		/// </summary>
		protected OTAer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Shared per-type table through which every field, constructor and method of the Java
		/// class is resolved.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/selrimex/galdelio/OTAer", typeof (OTAer));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.selrimex.galdelio']/class[@name='OTAer']/constructor[@name='OTAer' and count(parameter)=6 and parameter[1][@type='boolean'] and parameter[2][@type='byte[]'] and parameter[3][@type='byte[]'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='android.content.Context']]"
		[global::Android.Runtime.Register (".ctor", "(Z[B[BLjava/lang/String;Ljava/lang/String;Landroid/content/Context;)V", "")]
		public unsafe OTAer (bool isStereoOnly, byte[] lBuf, byte[] rBuf, string leftMacAddress, string rightMacAddress, global::Android.Content.Context? context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Handle is already set when the runtime activates this peer from Java, so no second
			// Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// Both byte buffers and both strings are copied into Java local references before the
			// constructor runs.
			IntPtr native_lBuf = JNIEnv.NewArray (lBuf);
			IntPtr native_rBuf = JNIEnv.NewArray (rBuf);
			IntPtr native_leftMacAddress = JNIEnv.NewString (leftMacAddress);
			IntPtr native_rightMacAddress = JNIEnv.NewString (rightMacAddress);
			try {
				// Six slots in signature order: a boolean, two byte arrays, two strings and a
				// Context.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (isStereoOnly);
				__args [1] = new JniArgumentValue (native_lBuf);
				__args [2] = new JniArgumentValue (native_rBuf);
				__args [3] = new JniArgumentValue (native_leftMacAddress);
				__args [4] = new JniArgumentValue (native_rightMacAddress);
				// A null context is passed to Java as a null reference.
				__args [5] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// GetType() lets a managed subclass create the matching Java subclass instead of
				// the base class.
				var __o = _members.InstanceMethods.StartCreateInstance ("(Z[B[BLjava/lang/String;Ljava/lang/String;Landroid/content/Context;)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Z[B[BLjava/lang/String;Ljava/lang/String;Landroid/content/Context;)V", this, __args);
			} finally {
				// Copies back any changes the Java constructor made to the left buffer, then frees
				// the local array; this runs even when construction throws.
				if (lBuf != null) {
					JNIEnv.CopyArray (native_lBuf, lBuf);
					JNIEnv.DeleteLocalRef (native_lBuf);
				}
				if (rBuf != null) {
					JNIEnv.CopyArray (native_rBuf, rBuf);
					JNIEnv.DeleteLocalRef (native_rBuf);
				}
				// The string copies are freed in every case, including a failed construction.
				JNIEnv.DeleteLocalRef (native_leftMacAddress);
				JNIEnv.DeleteLocalRef (native_rightMacAddress);
				// Keeps the managed arguments reachable until the native call has finished using
				// their Java peers.
				GC.KeepAlive (lBuf);
				GC.KeepAlive (rBuf);
				GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Shared delegate for onBLEDisconnected, built on first request.
		/// </summary>
		static Delegate cb_onBLEDisconnected_I;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of OnBLEDisconnected's Register attribute; the runtime finds
		/// this getter by that name when a managed subclass overrides the method.
		/// </summary>
		static Delegate GetOnBLEDisconnected_IHandler ()
		{
			if (cb_onBLEDisconnected_I == null)
				cb_onBLEDisconnected_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnBLEDisconnected_I);
			return cb_onBLEDisconnected_I;
		}

		/// <summary>
		/// Java entry point; the receiver handle is borrowed and the call goes to the managed
		/// virtual method, so overrides run.
		/// </summary>
		static void n_OnBLEDisconnected_I (IntPtr jnienv, IntPtr native__this, int id)
		{
			global::Com.Selrimex.Galdelio.OTAer __this = global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.OTAer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnBLEDisconnected (id);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.selrimex.galdelio']/class[@name='OTAer']/method[@name='onBLEDisconnected' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("onBLEDisconnected", "(I)V", "GetOnBLEDisconnected_IHandler")]
		public virtual unsafe void OnBLEDisconnected (int id)
		{
			const string __id = "onBLEDisconnected.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (id);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Shared delegate for onGRSConnectFail, built on first request.
		/// </summary>
		static Delegate cb_onGRSConnectFail_Ljava_lang_Exception_;
#pragma warning disable 0169
		static Delegate GetOnGRSConnectFail_Ljava_lang_Exception_Handler ()
		{
			if (cb_onGRSConnectFail_Ljava_lang_Exception_ == null)
				cb_onGRSConnectFail_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnGRSConnectFail_Ljava_lang_Exception_);
			return cb_onGRSConnectFail_Ljava_lang_Exception_;
		}

		static void n_OnGRSConnectFail_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ex)
		{
			global::Com.Selrimex.Galdelio.OTAer __this = global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.OTAer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ex is null when Java passes a null exception.
			global::Java.Lang.Exception? ex = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_ex, JniHandleOwnership.DoNotTransfer);
			__this.OnGRSConnectFail (ex);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.selrimex.galdelio']/class[@name='OTAer']/method[@name='onGRSConnectFail' and count(parameter)=1 and parameter[1][@type='java.lang.Exception']]"
		[global::Android.Runtime.Register ("onGRSConnectFail", "(Ljava/lang/Exception;)V", "GetOnGRSConnectFail_Ljava_lang_Exception_Handler")]
		public virtual unsafe void OnGRSConnectFail (global::Java.Lang.Exception? ex)
		{
			const string __id = "onGRSConnectFail.(Ljava/lang/Exception;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((ex == null) ? IntPtr.Zero : ((global::Java.Lang.Throwable) ex).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps ex reachable until the Java call that uses its handle has returned.
				GC.KeepAlive (ex);
			}
		}

		/// <summary>
		/// Shared delegate for onGRSConnected, built on first request.
		/// </summary>
		static Delegate cb_onGRSConnected;
#pragma warning disable 0169
		static Delegate GetOnGRSConnectedHandler ()
		{
			if (cb_onGRSConnected == null)
				cb_onGRSConnected = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnGRSConnected);
			return cb_onGRSConnected;
		}

		static void n_OnGRSConnected (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selrimex.Galdelio.OTAer __this = global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.OTAer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnGRSConnected ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.selrimex.galdelio']/class[@name='OTAer']/method[@name='onGRSConnected' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onGRSConnected", "()V", "GetOnGRSConnectedHandler")]
		public virtual unsafe void OnGRSConnected ()
		{
			const string __id = "onGRSConnected.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Shared delegate for onScanFail, built on first request.
		/// </summary>
		static Delegate cb_onScanFail_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnScanFail_Ljava_lang_String_Handler ()
		{
			if (cb_onScanFail_Ljava_lang_String_ == null)
				cb_onScanFail_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnScanFail_Ljava_lang_String_);
			return cb_onScanFail_Ljava_lang_String_;
		}

		static void n_OnScanFail_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_msg)
		{
			global::Com.Selrimex.Galdelio.OTAer __this = global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.OTAer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrows the Java string and copies it into a managed string before dispatch.
			string msg = JNIEnv.GetString (native_msg, JniHandleOwnership.DoNotTransfer)!;
			__this.OnScanFail (msg);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.selrimex.galdelio']/class[@name='OTAer']/method[@name='onScanFail' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onScanFail", "(Ljava/lang/String;)V", "GetOnScanFail_Ljava_lang_String_Handler")]
		public virtual unsafe void OnScanFail (string msg)
		{
			const string __id = "onScanFail.(Ljava/lang/String;)V";
			IntPtr native_msg = JNIEnv.NewString (msg);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_msg);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_msg);
			}
		}

		/// <summary>
		/// Shared delegate for scanDevice, built on first request.
		/// </summary>
		static Delegate cb_scanDevice;
#pragma warning disable 0169
		static Delegate GetScanDeviceHandler ()
		{
			if (cb_scanDevice == null)
				cb_scanDevice = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ScanDevice);
			return cb_scanDevice;
		}

		static void n_ScanDevice (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selrimex.Galdelio.OTAer __this = global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.OTAer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ScanDevice ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.selrimex.galdelio']/class[@name='OTAer']/method[@name='scanDevice' and count(parameter)=0]"
		[global::Android.Runtime.Register ("scanDevice", "()V", "GetScanDeviceHandler")]
		public virtual unsafe void ScanDevice ()
		{
			const string __id = "scanDevice.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Shared delegate for startUpdate, built on first request.
		/// </summary>
		static Delegate cb_startUpdate;
#pragma warning disable 0169
		static Delegate GetStartUpdateHandler ()
		{
			if (cb_startUpdate == null)
				cb_startUpdate = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartUpdate);
			return cb_startUpdate;
		}

		static void n_StartUpdate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selrimex.Galdelio.OTAer __this = global::Java.Lang.Object.GetObject<global::Com.Selrimex.Galdelio.OTAer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartUpdate ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.selrimex.galdelio']/class[@name='OTAer']/method[@name='startUpdate' and count(parameter)=0]"
		[global::Android.Runtime.Register ("startUpdate", "()V", "GetStartUpdateHandler")]
		public virtual unsafe void StartUpdate ()
		{
			const string __id = "startUpdate.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

	}
}
