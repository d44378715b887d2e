/*
 * Exposes a Java class to managed code through JNI. Each property and method forwards to the Java
 * field or method named in its Register attribute, and each overridable member also has a route
 * for Java calls to reach a managed override. One static JniPeerMembers instance, keyed by the
 * Java class name, holds the cached field and method lookups that all members share. Outbound
 * calls pack their arguments into a stack-allocated JniArgumentValue buffer and invoke the Java
 * member by name and descriptor. They then turn the returned local reference into a managed value
 * and release any temporary handles. Inbound calls go through a lazily built delegate whose static
 * n_ method finds the managed peer, calls the virtual member and marshals the result back, and
 * array arguments are copied back after the call in both directions so in-place edits stay visible
 * to the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Velrovio.Ota {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']"
	[global::Android.Runtime.RegisterAttribute ("com/velrovio/ota/DevObjOTA", DoNotGenerateAcw=true)]
	public abstract class DevObjOTA : global::Com.Velrovio.Ota.DevObj {
		/// <summary>
		/// Every field and method lookup in this type is resolved against the Java class named
		/// here, and the resulting IDs are cached inside this object, so the name must match the
		/// one in the Register attribute on the class. The field is static, so all instances and
		/// all inbound callbacks share the same lookup table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/velrovio/ota/DevObjOTA", typeof (DevObjOTA));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/field[@name='IsAbortReadFlash']"
		[Register ("IsAbortReadFlash")]
		public bool IsAbortReadFlash {
			get {
				// Reads the Java instance field directly through JNI by name and descriptor, where
				// Z means boolean. No Java getter runs, so the value is whatever the field holds
				// at the moment of the read.
				return _members.InstanceFields.GetBooleanValue ("IsAbortReadFlash.Z", this);
			}
			set {
				// Writes the field in place on the Java object with no Java method running. The
				// new value is therefore seen by the next read from either the managed or the Java
				// side.
				_members.InstanceFields.SetValue ("IsAbortReadFlash.Z", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/field[@name='_block_size']"
		[Register ("_block_size")]
		protected int BlockSize {
			get {
				return _members.InstanceFields.GetInt32Value ("_block_size.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("_block_size.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/field[@name='_is_using_buffer']"
		[Register ("_is_using_buffer")]
		protected bool IsUsingBuffer {
			get {
				// Same direct field access as IsAbortReadFlash, with the Z descriptor for a Java
				// boolean, but visible only to derived types.
				return _members.InstanceFields.GetBooleanValue ("_is_using_buffer.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("_is_using_buffer.Z", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/field[@name='_pre_sent_count']"
		[Register ("_pre_sent_count")]
		protected int PreSentCount {
			get {
				return _members.InstanceFields.GetInt32Value ("_pre_sent_count.I", this);
			}
			set {
				// Assigning is a single JNI field write and nothing on this side checks the range,
				// so any int, including zero and negatives, is stored exactly as given.
				_members.InstanceFields.SetValue ("_pre_sent_count.I", this, value);
			}
		}

		/// <summary>
		/// Raw JNI handle of the Java class object, taken from the shared lookup table. The table
		/// owns this reference, so callers must not delete it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the shared table so that any code going through the JniPeerMembers property of
		/// an instance of this type resolves members against this Java class, not the base class's.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares an instance's actual type with ThresholdType and ThresholdClass to
		/// tell a plain wrapper of this Java class apart from a managed subclass. Both values come
		/// from the shared table, so they always describe the same binding.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass; it must stay in step with the class handle above,
		/// which is why both read from the same table rather than holding their own copies.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. transfer tells the peer whether it takes over
		/// the passed reference and must release it, or must leave it to its current owner. No Java
		/// call is made here.
		/// </summary>
		protected DevObjOTA (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe DevObjOTA () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Descriptor of the Java no-argument constructor. It must match a constructor the Java
			// class declares, or creation fails at the lookup.
			const string __id = "()V";

			// Base construction may already have attached a Java object, for example when the Java
			// side created the instance first and this peer is being built for it. In that case
			// the method returns at once and keeps the existing handle instead of creating a
			// second Java object.
			if (Handle != IntPtr.Zero)
				return;
		
			try {
				// Passing GetType() rather than this class lets a derived managed type be created
				// as its own Java peer class. Because this type is abstract, GetType() is always a
				// derived type here. The start step yields a local reference.
				JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				// Takes ownership of that local reference so the peer holds its own reference to
				// the new object. This has to happen before the finish step, which needs Handle to
				// be set.
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes creation of the Java object behind this peer. Depending on how the
				// start step allocated the object, this is where the no-argument constructor runs
				// on it.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback for Java calls into an overriding ChipID getter. It stays null until the
		/// runtime asks for the handler, which it does when registering a managed subclass that
		/// overrides the property.
		/// </summary>
		static Delegate cb_getChipID;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='getChipID' and count(parameter)=0]"
		public virtual unsafe int ChipID {
			// The third Register argument names the static method the runtime calls to obtain the
			// native callback. Renaming GetGetChipIDHandler without updating this string would
			// break registration of overrides.
			[Register ("getChipID", "()I", "GetGetChipIDHandler")]
			get {
				const string __id = "getChipID.()I";
		
				// Calls Java getChipID with no arguments, hence the null argument pointer. The int
				// comes back unchanged, so any value Java uses to signal a special case reaches
				// the caller as a plain number.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetGetChipIDHandler ()
		{
			// Builds the delegate on first request and reuses it afterwards. CreateDelegate wraps
			// n_GetChipID so that an exception thrown by the managed override is handled by the
			// runtime instead of unwinding through the native Java frame.
			if (cb_getChipID == null)
				cb_getChipID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetChipID);
			return cb_getChipID;
		}

		static int n_GetChipID (IntPtr jnienv, IntPtr native__this)
		{
			// native__this is a local reference owned by the JNI caller, so DoNotTransfer makes
			// the lookup find or create the managed peer without releasing that reference.
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Goes through the virtual property, so a managed override runs. Its int result is
			// returned to Java as is.
			return __this.ChipID;
		}

		static Delegate cb_getGRS_STATUS;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='getGRS_STATUS' and count(parameter)=0]"
		public virtual unsafe global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2 GRS_STATUS {
			[Register ("getGRS_STATUS", "()Lcom/velrovio/ota/cmd_const/GRS_STATUS2;", "GetGetGRS_STATUSHandler")]
			get {
				const string __id = "getGRS_STATUS.()Lcom/velrovio/ota/cmd_const/GRS_STATUS2;";
		
				// The descriptor says Java returns an object of the GRS_STATUS2 class even though
				// the property is named GRS_STATUS. Send_OTA_CMD_GET_GRS_STATUS further down
				// returns the separate GRS_STATUS type.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands the returned local reference to the wrapper, which then
				// releases it. The ! only silences nullable warnings, so a null from Java still
				// reaches the caller as null.
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetGetGRS_STATUSHandler ()
		{
			// Same lazy pattern as the ChipID handler. The delegate returns IntPtr because an
			// object result crosses JNI as a reference handle, not as a value.
			if (cb_getGRS_STATUS == null)
				cb_getGRS_STATUS = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetGRS_STATUS);
			return cb_getGRS_STATUS;
		}

		static IntPtr n_GetGRS_STATUS (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed result into a fresh local reference that Java takes over when
			// the callback returns. A null result becomes a null reference.
			return JNIEnv.ToLocalJniHandle (__this.GRS_STATUS);
		}

		static Delegate cb_isCPT;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='isCPT' and count(parameter)=0]"
		public virtual unsafe bool IsCPT {
			[Register ("isCPT", "()Z", "GetIsCPTHandler")]
			get {
				const string __id = "isCPT.()Z";
		
				// A Java boolean maps directly onto bool, so no conversion step follows the call.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetIsCPTHandler ()
		{
			if (cb_isCPT == null)
				cb_isCPT = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsCPT);
			return cb_isCPT;
		}

		static bool n_IsCPT (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reached from Java only when a managed subclass overrides IsCPT. The boolean result
			// crosses JNI without marshaling.
			return __this.IsCPT;
		}

		static Delegate cb_isPrimary;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='isPrimary' and count(parameter)=0]"
		public virtual unsafe bool IsPrimary {
			[Register ("isPrimary", "()Z", "GetIsPrimaryHandler")]
			get {
				const string __id = "isPrimary.()Z";
		
				// Separate Java method from isCPT with the same ()Z shape. Each read makes a fresh
				// JNI call, and nothing is cached on the managed side.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetIsPrimaryHandler ()
		{
			if (cb_isPrimary == null)
				cb_isPrimary = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsPrimary);
			return cb_isPrimary;
		}

		static bool n_IsPrimary (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsPrimary;
		}

		static Delegate cb_getPartNo;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='getPartNo' and count(parameter)=0]"
		public virtual unsafe int PartNo {
			[Register ("getPartNo", "()I", "GetGetPartNoHandler")]
			get {
				const string __id = "getPartNo.()I";
		
				// Each access issues a new JNI call to getPartNo. Reading it in a tight loop
				// repeats that call every time, so caching the value locally saves round trips.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetGetPartNoHandler ()
		{
			if (cb_getPartNo == null)
				cb_getPartNo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPartNo);
			return cb_getPartNo;
		}

		static int n_GetPartNo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PartNo;
		}

		static Delegate cb_getRetryException;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='getRetryException' and count(parameter)=0]"
		public virtual unsafe string RetryException {
			[Register ("getRetryException", "()Ljava/lang/String;", "GetGetRetryExceptionHandler")]
			get {
				const string __id = "getRetryException.()Ljava/lang/String;";
		
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Java returns a java.lang.String local reference. GetString copies it into a .NET
				// string and, because of TransferLocalRef, frees the reference afterwards.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetGetRetryExceptionHandler ()
		{
			if (cb_getRetryException == null)
				cb_getRetryException = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRetryException);
			return cb_getRetryException;
		}

		static IntPtr n_GetRetryException (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewString creates a new Java string from the override's result and returns it as a
			// local reference that Java takes over.
			return JNIEnv.NewString (__this.RetryException);
		}

		static Delegate cb_getSpecialException;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='getSpecialException' and count(parameter)=0]"
		public virtual unsafe global::Java.Lang.Exception SpecialException {
			[Register ("getSpecialException", "()Ljava/lang/Exception;", "GetGetSpecialExceptionHandler")]
			get {
				const string __id = "getSpecialException.()Ljava/lang/Exception;";
		
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The exception is returned as a value wrapped in Java.Lang.Exception. Nothing is
				// thrown here, so a caller that wants it raised has to throw it.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetGetSpecialExceptionHandler ()
		{
			if (cb_getSpecialException == null)
				cb_getSpecialException = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSpecialException);
			return cb_getSpecialException;
		}

		static IntPtr n_GetSpecialException (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Passes the override's exception object back to Java as an ordinary return value, not
			// as a thrown exception.
			return JNIEnv.ToLocalJniHandle (__this.SpecialException);
		}

		static Delegate cb_LoadedCount;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='LoadedCount' and count(parameter)=0]"
		[Register ("LoadedCount", "()I", "GetLoadedCountHandler")]
		public virtual unsafe int LoadedCount ()
		{
			const string __id = "LoadedCount.()I";
		
			// Queries Java on each call and returns the 32-bit int it reports. ResetCount further
			// down is a separate Java call, and this getter does not change anything itself.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetLoadedCountHandler ()
		{
			if (cb_LoadedCount == null)
				cb_LoadedCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_LoadedCount);
			return cb_LoadedCount;
		}

		static int n_LoadedCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards a Java call to the managed LoadedCount, so an override's result is what
			// Java sees.
			return __this.LoadedCount ();
		}

		static Delegate cb_POWER_OFF;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='POWER_OFF' and count(parameter)=0]"
		[Register ("POWER_OFF", "()V", "GetPOWER_OFFHandler")]
		public virtual unsafe void POWER_OFF ()
		{
			const string __id = "POWER_OFF.()V";
		
			// A void call, so there is no return value to check. A failure on the Java side can
			// only surface as a Java exception, which the runtime raises as a managed exception
			// after the call.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetPOWER_OFFHandler ()
		{
			if (cb_POWER_OFF == null)
				cb_POWER_OFF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_POWER_OFF);
			return cb_POWER_OFF;
		}

		static void n_POWER_OFF (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.POWER_OFF ();
		}

		static Delegate cb_SetPrimaryDev;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='SetPrimaryDev' and count(parameter)=0]"
		[Register ("SetPrimaryDev", "()V", "GetSetPrimaryDevHandler")]
		public virtual unsafe void SetPrimaryDev ()
		{
			const string __id = "SetPrimaryDev.()V";
		
			// Takes no arguments and returns nothing. Whatever it changes lives in the Java
			// object, and this wrapper keeps no state of its own to update.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSetPrimaryDevHandler ()
		{
			if (cb_SetPrimaryDev == null)
				cb_SetPrimaryDev = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetPrimaryDev);
			return cb_SetPrimaryDev;
		}

		static void n_SetPrimaryDev (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetPrimaryDev ();
		}

		static Delegate cb_SetSecondaryDev;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='SetSecondaryDev' and count(parameter)=0]"
		[Register ("SetSecondaryDev", "()V", "GetSetSecondaryDevHandler")]
		public virtual unsafe void SetSecondaryDev ()
		{
			const string __id = "SetSecondaryDev.()V";
		
			// Same shape as SetPrimaryDev but a distinct Java method. Calling one does not call
			// the other on the managed side.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSetSecondaryDevHandler ()
		{
			if (cb_SetSecondaryDev == null)
				cb_SetSecondaryDev = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetSecondaryDev);
			return cb_SetSecondaryDev;
		}

		static void n_SetSecondaryDev (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Runs the managed override for a Java-side call. An override that does not call the
			// base method replaces the Java behaviour for callers on both sides.
			__this.SetSecondaryDev ();
		}

		static Delegate cb_checkImageVersionMatch_Lcom_velrovio_ota_ReadImageFile_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='checkImageVersionMatch' and count(parameter)=1 and parameter[1][@type='com.velrovio.ota.ReadImageFile']]"
		[Register ("checkImageVersionMatch", "(Lcom/velrovio/ota/ReadImageFile;)V", "GetCheckImageVersionMatch_Lcom_velrovio_ota_ReadImageFile_Handler")]
		public virtual unsafe void CheckImageVersionMatch (global::Com.Velrovio.Ota.ReadImageFile? rif)
		{
			// Java has two overloads named checkImageVersionMatch. The descriptor here selects the
			// one taking a single ReadImageFile, so the C# overload picked at compile time decides
			// which Java method runs.
			const string __id = "checkImageVersionMatch.(Lcom/velrovio/ota/ReadImageFile;)V";
			try {
				// stackalloc keeps the one-element argument buffer on the stack, which is why the
				// method is unsafe. The buffer lives only for the duration of the call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null rif becomes a zero handle, which Java receives as null. Otherwise the
				// wrapper's existing handle is passed without creating a new reference.
				__args [0] = new JniArgumentValue ((rif == null) ? IntPtr.Zero : ((global::Java.Lang.Object) rif).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps rif reachable until the Java call has returned, so the garbage collector
				// cannot finalize it and release its handle while Java is still using the object.
				GC.KeepAlive (rif);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetCheckImageVersionMatch_Lcom_velrovio_ota_ReadImageFile_Handler ()
		{
			if (cb_checkImageVersionMatch_Lcom_velrovio_ota_ReadImageFile_ == null)
				cb_checkImageVersionMatch_Lcom_velrovio_ota_ReadImageFile_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CheckImageVersionMatch_Lcom_velrovio_ota_ReadImageFile_);
			return cb_checkImageVersionMatch_Lcom_velrovio_ota_ReadImageFile_;
		}

		static void n_CheckImageVersionMatch_Lcom_velrovio_ota_ReadImageFile_ (IntPtr jnienv, IntPtr native__this, IntPtr native_rif)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Unlike native__this, this argument may be null, so there is no null-forgiving
			// operator and the override receives null whenever Java passes null.
			global::Com.Velrovio.Ota.ReadImageFile? rif = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.ReadImageFile> (native_rif, JniHandleOwnership.DoNotTransfer);
			__this.CheckImageVersionMatch (rif);
		}

		static Delegate cb_checkImageVersionMatch_Ljava_util_List_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='checkImageVersionMatch' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[Register ("checkImageVersionMatch", "(Ljava/util/List;)V", "GetCheckImageVersionMatch_Ljava_util_List_Handler")]
		public virtual unsafe void CheckImageVersionMatch (global::System.Collections.Generic.IList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo>? list)
		{
			const string __id = "checkImageVersionMatch.(Ljava/util/List;)V";
			// Converts the managed list into a java.util.List local reference before the call. A
			// null list yields a zero handle, which Java sees as null.
			IntPtr native_list = global::Android.Runtime.JavaList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo>.ToLocalJniHandle (list);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_list);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Releasing the list reference in finally frees it even when the Java call throws.
				JNIEnv.DeleteLocalRef (native_list);
				GC.KeepAlive (list);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetCheckImageVersionMatch_Ljava_util_List_Handler ()
		{
			if (cb_checkImageVersionMatch_Ljava_util_List_ == null)
				cb_checkImageVersionMatch_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CheckImageVersionMatch_Ljava_util_List_);
			return cb_checkImageVersionMatch_Ljava_util_List_;
		}

		static void n_CheckImageVersionMatch_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_list)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming Java list without taking over its reference. The wrapper reads
			// elements from the Java list rather than copying them up front.
			global::System.Collections.Generic.IList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo>? list = global::Android.Runtime.JavaList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo>.FromJniHandle (native_list, JniHandleOwnership.DoNotTransfer);
			__this.CheckImageVersionMatch (list);
		}

		static Delegate cb_clearCacheData;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='clearCacheData' and count(parameter)=0]"
		[Register ("clearCacheData", "()V", "GetClearCacheDataHandler")]
		public virtual unsafe void ClearCacheData ()
		{
			const string __id = "clearCacheData.()V";
		
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetClearCacheDataHandler ()
		{
			if (cb_clearCacheData == null)
				cb_clearCacheData = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearCacheData);
			return cb_clearCacheData;
		}

		static void n_ClearCacheData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ClearCacheData ();
		}

		static Delegate cb_common_read_register_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='common_read_register' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("common_read_register", "(II)I", "GetCommon_read_register_IIHandler")]
		public virtual unsafe int Common_read_register (int addr, int timeout)
		{
			const string __id = "common_read_register.(II)I";
		
			// Two int arguments packed in the order of the (II) descriptor.
			// Common_read_register(64, 100) puts 64 into slot 0 as addr and 100 into slot 1 as
			// timeout.
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (addr);
			__args [1] = new JniArgumentValue (timeout);
			// The int result is returned exactly as Java produced it; this code gives no meaning
			// to particular values.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetCommon_read_register_IIHandler ()
		{
			if (cb_common_read_register_II == null)
				cb_common_read_register_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int>) n_Common_read_register_II);
			return cb_common_read_register_II;
		}

		static int n_Common_read_register_II (IntPtr jnienv, IntPtr native__this, int addr, int timeout)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Common_read_register (addr, timeout);
		}

		static Delegate cb_get_IS_Stereo;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='get_IS_Stereo' and count(parameter)=0]"
		[Register ("get_IS_Stereo", "()Z", "GetGet_IS_StereoHandler")]
		public virtual unsafe bool Get_IS_Stereo ()
		{
			const string __id = "get_IS_Stereo.()Z";
		
			// Boolean query through get_IS_Stereo. Each call goes to Java anew, and the result is
			// not stored.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetGet_IS_StereoHandler ()
		{
			if (cb_get_IS_Stereo == null)
				cb_get_IS_Stereo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_Get_IS_Stereo);
			return cb_get_IS_Stereo;
		}

		static bool n_Get_IS_Stereo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Get_IS_Stereo ();
		}

		static Delegate cb_readChipID;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='readChipID' and count(parameter)=0]"
		[Register ("readChipID", "()I", "GetReadChipIDHandler")]
		public virtual unsafe int ReadChipID ()
		{
			const string __id = "readChipID.()I";
		
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetReadChipIDHandler ()
		{
			if (cb_readChipID == null)
				cb_readChipID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_ReadChipID);
			return cb_readChipID;
		}

		static int n_ReadChipID (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ReadChipID ();
		}

		static Delegate cb_readCustomer_Defined_Version_arrayB;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='readCustomer_Defined_Version' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("readCustomer_Defined_Version", "([B)Ljava/lang/String;", "GetReadCustomer_Defined_Version_arrayBHandler")]
		public virtual unsafe string ReadCustomer_Defined_Version (byte[] sign)
		{
			const string __id = "readCustomer_Defined_Version.([B)Ljava/lang/String;";
			// NewArray copies the managed bytes into a new Java byte array and returns a local
			// reference. A null sign gives a zero handle, which is why the finally block checks
			// for null before copying back or deleting.
			IntPtr native_sign = JNIEnv.NewArray (sign);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_sign);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Java returns a string. It is read into a .NET string and its local reference is
				// freed before the finally block runs.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				if (sign != null) {
					// Copies the Java array back into sign so that any bytes Java wrote during the
					// call appear in the caller's array. Because this sits in finally, it also
					// happens when the call throws.
					JNIEnv.CopyArray (native_sign, sign);
					JNIEnv.DeleteLocalRef (native_sign);
				}
				GC.KeepAlive (sign);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetReadCustomer_Defined_Version_arrayBHandler ()
		{
			if (cb_readCustomer_Defined_Version_arrayB == null)
				cb_readCustomer_Defined_Version_arrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ReadCustomer_Defined_Version_arrayB);
			return cb_readCustomer_Defined_Version_arrayB;
		}

		static IntPtr n_ReadCustomer_Defined_Version_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_sign)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the incoming Java array into a new managed array and leaves the Java
			// reference with its caller.
			byte[]? sign = (byte[]?) JNIEnv.GetArray (native_sign, JniHandleOwnership.DoNotTransfer, typeof (byte));
			IntPtr __ret = JNIEnv.NewString (__this.ReadCustomer_Defined_Version (sign));
			if (sign != null)
				JNIEnv.CopyArray (sign, native_sign);
			return __ret;
		}

		static Delegate cb_readFlash_III;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='readFlash' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("readFlash", "(III)Ljava/util/List;", "GetReadFlash_IIIHandler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::Java.Lang.Byte>? ReadFlash (int addr, int len, int timeout_ms)
		{
			const string __id = "readFlash.(III)Ljava/util/List;";
		
			// Three int arguments in the order of the (III) descriptor. ReadFlash(4096, 256, 500)
			// puts 4096 into slot 0, 256 into slot 1 and 500 into slot 2, matching addr, len and
			// timeout_ms.
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (addr);
			__args [1] = new JniArgumentValue (len);
			__args [2] = new JniArgumentValue (timeout_ms);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// The Java list is wrapped rather than copied, and each element is a boxed
			// Java.Lang.Byte. Its ByteValue() gives a signed sbyte, so a stored 0xFF reads as -1
			// unless cast with unchecked((byte)...). A null list from Java comes back as null, as
			// the nullable return type allows.
			return global::Android.Runtime.JavaList<global::Java.Lang.Byte>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetReadFlash_IIIHandler ()
		{
			if (cb_readFlash_III == null)
				cb_readFlash_III = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, IntPtr>) n_ReadFlash_III);
			return cb_readFlash_III;
		}

		static IntPtr n_ReadFlash_III (IntPtr jnienv, IntPtr native__this, int addr, int len, int timeout_ms)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Hands the override's list to Java as a local reference. A managed list not already
			// backed by a Java list is first copied into a new Java list.
			return global::Android.Runtime.JavaList<global::Java.Lang.Byte>.ToLocalJniHandle (__this.ReadFlash (addr, len, timeout_ms));
		}

		static Delegate cb_readImageVersion_arrayB;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='readImageVersion' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("readImageVersion", "([B)Ljava/lang/String;", "GetReadImageVersion_arrayBHandler")]
		public virtual unsafe string ReadImageVersion (byte[] sign)
		{
			const string __id = "readImageVersion.([B)Ljava/lang/String;";
			// Same marshaling as ReadCustomer_Defined_Version: the bytes are copied into a Java
			// array, the Java string result is copied out, and the array is synced back in
			// finally.
			IntPtr native_sign = JNIEnv.NewArray (sign);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_sign);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				if (sign != null) {
					JNIEnv.CopyArray (native_sign, sign);
					JNIEnv.DeleteLocalRef (native_sign);
				}
				GC.KeepAlive (sign);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetReadImageVersion_arrayBHandler ()
		{
			if (cb_readImageVersion_arrayB == null)
				cb_readImageVersion_arrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ReadImageVersion_arrayB);
			return cb_readImageVersion_arrayB;
		}

		static IntPtr n_ReadImageVersion_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_sign)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? sign = (byte[]?) JNIEnv.GetArray (native_sign, JniHandleOwnership.DoNotTransfer, typeof (byte));
			IntPtr __ret = JNIEnv.NewString (__this.ReadImageVersion (sign));
			// Syncs the override's edits back into the Java array before the string handle is
			// returned.
			if (sign != null)
				JNIEnv.CopyArray (sign, native_sign);
			return __ret;
		}

		static Delegate cb_readRegister_IIJ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='readRegister' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='long']]"
		[Register ("readRegister", "(IIJ)Ljava/util/List;", "GetReadRegister_IIJHandler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::Java.Lang.Byte>? ReadRegister (int addr, int len, long timeout)
		{
			const string __id = "readRegister.(IIJ)Ljava/util/List;";
		
			// The third slot here is a Java long, J in the descriptor, so timeout travels as 64
			// bits, whereas readFlash takes its timeout as a 32-bit int. The JniArgumentValue
			// constructor overload picks the width from the C# type, so changing the parameter
			// type would break the match with the descriptor.
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (addr);
			__args [1] = new JniArgumentValue (len);
			__args [2] = new JniArgumentValue (timeout);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Result handling matches ReadFlash: a wrapped Java list of boxed bytes, or null.
			return global::Android.Runtime.JavaList<global::Java.Lang.Byte>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetReadRegister_IIJHandler ()
		{
			if (cb_readRegister_IIJ == null)
				cb_readRegister_IIJ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, long, IntPtr>) n_ReadRegister_IIJ);
			return cb_readRegister_IIJ;
		}

		static IntPtr n_ReadRegister_IIJ (IntPtr jnienv, IntPtr native__this, int addr, int len, long timeout)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JavaList<global::Java.Lang.Byte>.ToLocalJniHandle (__this.ReadRegister (addr, len, timeout));
		}

		static Delegate cb_registerMMI_ZI;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='registerMMI' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='int']]"
		[Register ("registerMMI", "(ZI)Z", "GetRegisterMMI_ZIHandler")]
		public virtual unsafe bool RegisterMMI (bool isON, int timeout)
		{
			const string __id = "registerMMI.(ZI)Z";
		
			// A Java boolean first, then an int, in the (ZI) order of the descriptor. The boolean
			// result is returned unchanged.
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (isON);
			__args [1] = new JniArgumentValue (timeout);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetRegisterMMI_ZIHandler ()
		{
			if (cb_registerMMI_ZI == null)
				cb_registerMMI_ZI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, int, bool>) n_RegisterMMI_ZI);
			return cb_registerMMI_ZI;
		}

		static bool n_RegisterMMI_ZI (IntPtr jnienv, IntPtr native__this, bool isON, int timeout)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.RegisterMMI (isON, timeout);
		}

		static Delegate cb_resetCount;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='resetCount' and count(parameter)=0]"
		[Register ("resetCount", "()V", "GetResetCountHandler")]
		public virtual unsafe void ResetCount ()
		{
			const string __id = "resetCount.()V";
		
			// Void call with no arguments. Java calls reach a managed override through
			// n_ResetCount, so an override that skips the base call replaces the Java behaviour on
			// both sides.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetResetCountHandler ()
		{
			if (cb_resetCount == null)
				cb_resetCount = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ResetCount);
			return cb_resetCount;
		}

		static void n_ResetCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ResetCount ();
		}

		static Delegate cb_send_DSP_CMD_CONFIG_WRITE_TBL_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='send_DSP_CMD_CONFIG_WRITE_TBL' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("send_DSP_CMD_CONFIG_WRITE_TBL", "(I)Z", "GetSend_DSP_CMD_CONFIG_WRITE_TBL_IHandler")]
		public virtual unsafe bool Send_DSP_CMD_CONFIG_WRITE_TBL (int table_id)
		{
			const string __id = "send_DSP_CMD_CONFIG_WRITE_TBL.(I)Z";
		
			var __args = stackalloc JniArgumentValue [1];
			// table_id is passed as a plain 32-bit int, and the boolean result is returned without
			// any check on the managed side.
			__args [0] = new JniArgumentValue (table_id);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSend_DSP_CMD_CONFIG_WRITE_TBL_IHandler ()
		{
			if (cb_send_DSP_CMD_CONFIG_WRITE_TBL_I == null)
				cb_send_DSP_CMD_CONFIG_WRITE_TBL_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_Send_DSP_CMD_CONFIG_WRITE_TBL_I);
			return cb_send_DSP_CMD_CONFIG_WRITE_TBL_I;
		}

		static bool n_Send_DSP_CMD_CONFIG_WRITE_TBL_I (IntPtr jnienv, IntPtr native__this, int table_id)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Send_DSP_CMD_CONFIG_WRITE_TBL (table_id);
		}

		static Delegate cb_send_DSP_CMD_UPDATE_IIR_EQ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='send_DSP_CMD_UPDATE_IIR_EQ' and count(parameter)=0]"
		[Register ("send_DSP_CMD_UPDATE_IIR_EQ", "()Z", "GetSend_DSP_CMD_UPDATE_IIR_EQHandler")]
		public virtual unsafe bool Send_DSP_CMD_UPDATE_IIR_EQ ()
		{
			const string __id = "send_DSP_CMD_UPDATE_IIR_EQ.()Z";
		
			// No arguments; the boolean result comes straight back from Java.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSend_DSP_CMD_UPDATE_IIR_EQHandler ()
		{
			if (cb_send_DSP_CMD_UPDATE_IIR_EQ == null)
				cb_send_DSP_CMD_UPDATE_IIR_EQ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_Send_DSP_CMD_UPDATE_IIR_EQ);
			return cb_send_DSP_CMD_UPDATE_IIR_EQ;
		}

		static bool n_Send_DSP_CMD_UPDATE_IIR_EQ (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Send_DSP_CMD_UPDATE_IIR_EQ ();
		}

		static Delegate cb_send_DSP_CMD_WRITE_TBL_Ljava_util_List_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='send_DSP_CMD_WRITE_TBL' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;byte[]&gt;']]"
		[Register ("send_DSP_CMD_WRITE_TBL", "(Ljava/util/List;)Z", "GetSend_DSP_CMD_WRITE_TBL_Ljava_util_List_Handler")]
		public virtual unsafe bool Send_DSP_CMD_WRITE_TBL (global::System.Collections.Generic.IList<byte[]>? listAll)
		{
			const string __id = "send_DSP_CMD_WRITE_TBL.(Ljava/util/List;)Z";
			// Each byte[] element becomes a Java byte array inside a new java.util.List. Unlike
			// the single-array methods, no step here copies Java-side edits of those inner arrays
			// back into the caller's arrays.
			IntPtr native_listAll = global::Android.Runtime.JavaList<byte[]>.ToLocalJniHandle (listAll);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_listAll);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Frees the list reference in finally, so it is released even if the Java call
				// throws.
				JNIEnv.DeleteLocalRef (native_listAll);
				GC.KeepAlive (listAll);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSend_DSP_CMD_WRITE_TBL_Ljava_util_List_Handler ()
		{
			if (cb_send_DSP_CMD_WRITE_TBL_Ljava_util_List_ == null)
				cb_send_DSP_CMD_WRITE_TBL_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Send_DSP_CMD_WRITE_TBL_Ljava_util_List_);
			return cb_send_DSP_CMD_WRITE_TBL_Ljava_util_List_;
		}

		static bool n_Send_DSP_CMD_WRITE_TBL_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listAll)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java list of byte arrays for the override. Nothing is copied back into the
			// Java list afterwards.
			global::System.Collections.Generic.IList<byte[]>? listAll = global::Android.Runtime.JavaList<global::System.Byte[]>.FromJniHandle (native_listAll, JniHandleOwnership.DoNotTransfer);
			return __this.Send_DSP_CMD_WRITE_TBL (listAll);
		}

		static Delegate cb_send_DSP_CMD_WRITE_TBL_imp_Ljava_util_List_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='send_DSP_CMD_WRITE_TBL_imp' and count(parameter)=2 and parameter[1][@type='java.util.List&lt;byte[]&gt;'] and parameter[2][@type='int']]"
		[Register ("send_DSP_CMD_WRITE_TBL_imp", "(Ljava/util/List;I)Z", "GetSend_DSP_CMD_WRITE_TBL_imp_Ljava_util_List_IHandler")]
		public virtual unsafe bool Send_DSP_CMD_WRITE_TBL_imp (global::System.Collections.Generic.IList<byte[]>? listData, int table_offset)
		{
			const string __id = "send_DSP_CMD_WRITE_TBL_imp.(Ljava/util/List;I)Z";
			// Same list marshaling as Send_DSP_CMD_WRITE_TBL, with table_offset passed as a second
			// int argument after the list.
			IntPtr native_listData = global::Android.Runtime.JavaList<byte[]>.ToLocalJniHandle (listData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_listData);
				__args [1] = new JniArgumentValue (table_offset);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_listData);
				GC.KeepAlive (listData);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSend_DSP_CMD_WRITE_TBL_imp_Ljava_util_List_IHandler ()
		{
			if (cb_send_DSP_CMD_WRITE_TBL_imp_Ljava_util_List_I == null)
				cb_send_DSP_CMD_WRITE_TBL_imp_Ljava_util_List_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, bool>) n_Send_DSP_CMD_WRITE_TBL_imp_Ljava_util_List_I);
			return cb_send_DSP_CMD_WRITE_TBL_imp_Ljava_util_List_I;
		}

		static bool n_Send_DSP_CMD_WRITE_TBL_imp_Ljava_util_List_I (IntPtr jnienv, IntPtr native__this, IntPtr native_listData, int table_offset)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IList<byte[]>? listData = global::Android.Runtime.JavaList<global::System.Byte[]>.FromJniHandle (native_listData, JniHandleOwnership.DoNotTransfer);
			return __this.Send_DSP_CMD_WRITE_TBL_imp (listData, table_offset);
		}

		static Delegate cb_send_DSP_Command_Ljava_lang_String_BarrayI;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='send_DSP_Command' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte'] and parameter[3][@type='int[]']]"
		[Register ("send_DSP_Command", "(Ljava/lang/String;B[I)Z", "GetSend_DSP_Command_Ljava_lang_String_BarrayIHandler")]
		public virtual unsafe bool Send_DSP_Command (string cmd_name, sbyte dsp_cmd, params int[]? dsp_params)
		{
			const string __id = "send_DSP_Command.(Ljava/lang/String;B[I)Z";
			// Creates a new Java string for cmd_name. It is deleted unconditionally in finally
			// because, unlike the array, it never needs copying back.
			IntPtr native_cmd_name = JNIEnv.NewString (cmd_name);
			// params lets callers list the values inline. Send_DSP_Command(name, 3, 10, 20) builds
			// {10, 20}, which becomes a two-element Java int array. With no trailing values C#
			// passes an empty array, not null.
			IntPtr native_dsp_params = JNIEnv.NewArray (dsp_params);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_cmd_name);
				// Java bytes are signed, so the parameter is sbyte. A command byte of 0xA0 must be
				// passed as unchecked((sbyte)0xA0), which is -96 and arrives in Java with the same
				// bit pattern.
				__args [1] = new JniArgumentValue (dsp_cmd);
				__args [2] = new JniArgumentValue (native_dsp_params);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_cmd_name);
				if (dsp_params != null) {
					// Copies any values Java changed in the int array back into dsp_params before
					// the reference is freed.
					JNIEnv.CopyArray (native_dsp_params, dsp_params);
					JNIEnv.DeleteLocalRef (native_dsp_params);
				}
				GC.KeepAlive (dsp_params);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSend_DSP_Command_Ljava_lang_String_BarrayIHandler ()
		{
			if (cb_send_DSP_Command_Ljava_lang_String_BarrayI == null)
				cb_send_DSP_Command_Ljava_lang_String_BarrayI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, sbyte, IntPtr, bool>) n_Send_DSP_Command_Ljava_lang_String_BarrayI);
			return cb_send_DSP_Command_Ljava_lang_String_BarrayI;
		}

		static bool n_Send_DSP_Command_Ljava_lang_String_BarrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_cmd_name, sbyte dsp_cmd, IntPtr native_dsp_params)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string cmd_name = JNIEnv.GetString (native_cmd_name, JniHandleOwnership.DoNotTransfer)!;
			// GetArray copies the Java int array into a new managed int[], or yields null for a
			// null reference.
			int[]? dsp_params = (int[]?) JNIEnv.GetArray (native_dsp_params, JniHandleOwnership.DoNotTransfer, typeof (int));
			bool __ret = __this.Send_DSP_Command (cmd_name, dsp_cmd, dsp_params);
			// After the override returns, its edits are written back into the Java array so the
			// Java caller sees them.
			if (dsp_params != null)
				JNIEnv.CopyArray (dsp_params, native_dsp_params);
			return __ret;
		}

		static Delegate cb_send_HA_command_Ljava_lang_String_ZBarrayB;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='send_HA_command' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='byte'] and parameter[4][@type='byte[]']]"
		[Register ("send_HA_command", "(Ljava/lang/String;ZB[B)[B", "GetSend_HA_command_Ljava_lang_String_ZBarrayBHandler")]
		public virtual unsafe byte[] Send_HA_command (string cmd_name, bool is_set_cmd, sbyte cmd_id, params byte[]? pay_load)
		{
			const string __id = "send_HA_command.(Ljava/lang/String;ZB[B)[B";
			IntPtr native_cmd_name = JNIEnv.NewString (cmd_name);
			IntPtr native_pay_load = JNIEnv.NewArray (pay_load);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_cmd_name);
				__args [1] = new JniArgumentValue (is_set_cmd);
				// is_set_cmd travels as a Java boolean and cmd_id as a signed Java byte, in the
				// order of the (Ljava/lang/String;ZB[B) descriptor, ahead of the payload array.
				__args [2] = new JniArgumentValue (cmd_id);
				__args [3] = new JniArgumentValue (native_pay_load);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned Java byte array is copied into a new managed array and its local
				// reference freed. The cast to byte[]? means a null from Java comes back as null
				// even though the declared return type is byte[].
				return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				JNIEnv.DeleteLocalRef (native_cmd_name);
				if (pay_load != null) {
					// Payload edits made by Java are copied back into the caller's array, as in
					// the other array-taking methods.
					JNIEnv.CopyArray (native_pay_load, pay_load);
					JNIEnv.DeleteLocalRef (native_pay_load);
				}
				GC.KeepAlive (pay_load);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSend_HA_command_Ljava_lang_String_ZBarrayBHandler ()
		{
			if (cb_send_HA_command_Ljava_lang_String_ZBarrayB == null)
				cb_send_HA_command_Ljava_lang_String_ZBarrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, sbyte, IntPtr, IntPtr>) n_Send_HA_command_Ljava_lang_String_ZBarrayB);
			return cb_send_HA_command_Ljava_lang_String_ZBarrayB;
		}

		static IntPtr n_Send_HA_command_Ljava_lang_String_ZBarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_cmd_name, bool is_set_cmd, sbyte cmd_id, IntPtr native_pay_load)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string cmd_name = JNIEnv.GetString (native_cmd_name, JniHandleOwnership.DoNotTransfer)!;
			byte[]? pay_load = (byte[]?) JNIEnv.GetArray (native_pay_load, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The override's byte[] result is copied into a new Java array, whose local reference
			// goes back to Java.
			IntPtr __ret = JNIEnv.NewArray (__this.Send_HA_command (cmd_name, is_set_cmd, cmd_id, pay_load));
			if (pay_load != null)
				JNIEnv.CopyArray (pay_load, native_pay_load);
			return __ret;
		}

		static Delegate cb_send_MMI_command_BarrayB;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='send_MMI_command' and count(parameter)=2 and parameter[1][@type='byte'] and parameter[2][@type='byte[]']]"
		[Register ("send_MMI_command", "(B[B)Z", "GetSend_MMI_command_BarrayBHandler")]
		public virtual unsafe bool Send_MMI_command (sbyte mmi_cmd, params byte[]? param)
		{
			const string __id = "send_MMI_command.(B[B)Z";
			// params byte[] again: Send_MMI_command(cmd, 1, 2) sends a two-element Java byte
			// array, while Send_MMI_command(cmd) sends an empty array rather than null.
			IntPtr native_param = JNIEnv.NewArray (param);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// mmi_cmd follows the same signed-byte rule as the other command ids, so values
				// above 127 must be cast with unchecked.
				__args [0] = new JniArgumentValue (mmi_cmd);
				__args [1] = new JniArgumentValue (native_param);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				if (param != null) {
					JNIEnv.CopyArray (native_param, param);
					JNIEnv.DeleteLocalRef (native_param);
				}
				GC.KeepAlive (param);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSend_MMI_command_BarrayBHandler ()
		{
			if (cb_send_MMI_command_BarrayB == null)
				cb_send_MMI_command_BarrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, sbyte, IntPtr, bool>) n_Send_MMI_command_BarrayB);
			return cb_send_MMI_command_BarrayB;
		}

		static bool n_Send_MMI_command_BarrayB (IntPtr jnienv, IntPtr native__this, sbyte mmi_cmd, IntPtr native_param)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? param = (byte[]?) JNIEnv.GetArray (native_param, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.Send_MMI_command (mmi_cmd, param);
			if (param != null)
				JNIEnv.CopyArray (param, native_param);
			return __ret;
		}

		static Delegate cb_send_OTA_CMD_ECHO_arrayBI;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='send_OTA_CMD_ECHO' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int']]"
		[Register ("send_OTA_CMD_ECHO", "([BI)Z", "GetSend_OTA_CMD_ECHO_arrayBIHandler")]
		public virtual unsafe bool Send_OTA_CMD_ECHO (byte[] buf, int block_size)
		{
			const string __id = "send_OTA_CMD_ECHO.([BI)Z";
			// The parameter is declared non-nullable, but the finally block still handles a null
			// buf by skipping the copy-back and the delete.
			IntPtr native_buf = JNIEnv.NewArray (buf);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_buf);
				// block_size is passed separately from the array. This code does not compare it
				// with buf.Length, so keeping the two consistent is up to the caller and to Java.
				__args [1] = new JniArgumentValue (block_size);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				if (buf != null) {
					JNIEnv.CopyArray (native_buf, buf);
					JNIEnv.DeleteLocalRef (native_buf);
				}
				GC.KeepAlive (buf);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSend_OTA_CMD_ECHO_arrayBIHandler ()
		{
			if (cb_send_OTA_CMD_ECHO_arrayBI == null)
				cb_send_OTA_CMD_ECHO_arrayBI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, bool>) n_Send_OTA_CMD_ECHO_arrayBI);
			return cb_send_OTA_CMD_ECHO_arrayBI;
		}

		static bool n_Send_OTA_CMD_ECHO_arrayBI (IntPtr jnienv, IntPtr native__this, IntPtr native_buf, int block_size)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? buf = (byte[]?) JNIEnv.GetArray (native_buf, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The override works on a managed copy of the Java array; the following step writes
			// its changes back.
			bool __ret = __this.Send_OTA_CMD_ECHO (buf, block_size);
			if (buf != null)
				JNIEnv.CopyArray (buf, native_buf);
			return __ret;
		}

		static Delegate cb_send_OTA_CMD_GET_BATTERY;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='send_OTA_CMD_GET_BATTERY' and count(parameter)=0]"
		[Register ("send_OTA_CMD_GET_BATTERY", "()I", "GetSend_OTA_CMD_GET_BATTERYHandler")]
		public virtual unsafe int Send_OTA_CMD_GET_BATTERY ()
		{
			const string __id = "send_OTA_CMD_GET_BATTERY.()I";
		
			// No arguments; the battery reading comes back as a 32-bit int exactly as Java returns
			// it.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSend_OTA_CMD_GET_BATTERYHandler ()
		{
			if (cb_send_OTA_CMD_GET_BATTERY == null)
				cb_send_OTA_CMD_GET_BATTERY = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_Send_OTA_CMD_GET_BATTERY);
			return cb_send_OTA_CMD_GET_BATTERY;
		}

		static int n_Send_OTA_CMD_GET_BATTERY (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Send_OTA_CMD_GET_BATTERY ();
		}

		static Delegate cb_send_OTA_CMD_GET_FILESYSTEM_TABLE;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='send_OTA_CMD_GET_FILESYSTEM_TABLE' and count(parameter)=0]"
		[Register ("send_OTA_CMD_GET_FILESYSTEM_TABLE", "()Lcom/velrovio/ota/enum_struct/FileSystemTable;", "GetSend_OTA_CMD_GET_FILESYSTEM_TABLEHandler")]
		public virtual unsafe global::Com.Velrovio.Ota.Enum_struct.FileSystemTable Send_OTA_CMD_GET_FILESYSTEM_TABLE ()
		{
			const string __id = "send_OTA_CMD_GET_FILESYSTEM_TABLE.()Lcom/velrovio/ota/enum_struct/FileSystemTable;";
		
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// The Java result is wrapped as a FileSystemTable peer that takes over the local
			// reference. A null from Java passes through as null despite the null-forgiving
			// operator.
			return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Enum_struct.FileSystemTable> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSend_OTA_CMD_GET_FILESYSTEM_TABLEHandler ()
		{
			if (cb_send_OTA_CMD_GET_FILESYSTEM_TABLE == null)
				cb_send_OTA_CMD_GET_FILESYSTEM_TABLE = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Send_OTA_CMD_GET_FILESYSTEM_TABLE);
			return cb_send_OTA_CMD_GET_FILESYSTEM_TABLE;
		}

		static IntPtr n_Send_OTA_CMD_GET_FILESYSTEM_TABLE (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the override's table object into a local reference for Java, or a null
			// reference if the override returned null.
			return JNIEnv.ToLocalJniHandle (__this.Send_OTA_CMD_GET_FILESYSTEM_TABLE ());
		}

		static Delegate cb_send_OTA_CMD_GET_GRS_STATUS;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='send_OTA_CMD_GET_GRS_STATUS' and count(parameter)=0]"
		[Register ("send_OTA_CMD_GET_GRS_STATUS", "()Lcom/velrovio/ota/cmd_const/GRS_STATUS;", "GetSend_OTA_CMD_GET_GRS_STATUSHandler")]
		public virtual unsafe global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS Send_OTA_CMD_GET_GRS_STATUS ()
		{
			const string __id = "send_OTA_CMD_GET_GRS_STATUS.()Lcom/velrovio/ota/cmd_const/GRS_STATUS;";
		
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Returns the GRS_STATUS class, while the GRS_STATUS property and
			// Send_OTA_CMD_GRS_STATUS2 return GRS_STATUS2. The two types are not interchangeable.
			return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSend_OTA_CMD_GET_GRS_STATUSHandler ()
		{
			if (cb_send_OTA_CMD_GET_GRS_STATUS == null)
				cb_send_OTA_CMD_GET_GRS_STATUS = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Send_OTA_CMD_GET_GRS_STATUS);
			return cb_send_OTA_CMD_GET_GRS_STATUS;
		}

		static IntPtr n_Send_OTA_CMD_GET_GRS_STATUS (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Send_OTA_CMD_GET_GRS_STATUS ());
		}

		static Delegate cb_send_OTA_CMD_GET_RSSI;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='send_OTA_CMD_GET_RSSI' and count(parameter)=0]"
		[Register ("send_OTA_CMD_GET_RSSI", "()Lcom/velrovio/ota/enum_struct/RSSI;", "GetSend_OTA_CMD_GET_RSSIHandler")]
		public virtual unsafe global::Com.Velrovio.Ota.Enum_struct.RSSI Send_OTA_CMD_GET_RSSI ()
		{
			const string __id = "send_OTA_CMD_GET_RSSI.()Lcom/velrovio/ota/enum_struct/RSSI;";
		
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// The result is wrapped as an RSSI peer that owns the returned local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Enum_struct.RSSI> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSend_OTA_CMD_GET_RSSIHandler ()
		{
			if (cb_send_OTA_CMD_GET_RSSI == null)
				cb_send_OTA_CMD_GET_RSSI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Send_OTA_CMD_GET_RSSI);
			return cb_send_OTA_CMD_GET_RSSI;
		}

		static IntPtr n_Send_OTA_CMD_GET_RSSI (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Send_OTA_CMD_GET_RSSI ());
		}

		static Delegate cb_send_OTA_CMD_GRS_STATUS2;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='send_OTA_CMD_GRS_STATUS2' and count(parameter)=0]"
		[Register ("send_OTA_CMD_GRS_STATUS2", "()Lcom/velrovio/ota/cmd_const/GRS_STATUS2;", "GetSend_OTA_CMD_GRS_STATUS2Handler")]
		public virtual unsafe global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2 Send_OTA_CMD_GRS_STATUS2 ()
		{
			const string __id = "send_OTA_CMD_GRS_STATUS2.()Lcom/velrovio/ota/cmd_const/GRS_STATUS2;";
		
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Same GRS_STATUS2 type as the GRS_STATUS property, but reached through a different
			// Java method, send_OTA_CMD_GRS_STATUS2.
			return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSend_OTA_CMD_GRS_STATUS2Handler ()
		{
			if (cb_send_OTA_CMD_GRS_STATUS2 == null)
				cb_send_OTA_CMD_GRS_STATUS2 = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Send_OTA_CMD_GRS_STATUS2);
			return cb_send_OTA_CMD_GRS_STATUS2;
		}

		static IntPtr n_Send_OTA_CMD_GRS_STATUS2 (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Send_OTA_CMD_GRS_STATUS2 ());
		}

		static Delegate cb_send_OTA_CMD_HANDOVER_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='send_OTA_CMD_HANDOVER' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("send_OTA_CMD_HANDOVER", "(I)Z", "GetSend_OTA_CMD_HANDOVER_IHandler")]
		public virtual unsafe bool Send_OTA_CMD_HANDOVER (int timeout)
		{
			const string __id = "send_OTA_CMD_HANDOVER.(I)Z";
		
			// timeout is passed as a 32-bit int, and the boolean result is returned unchanged.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (timeout);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSend_OTA_CMD_HANDOVER_IHandler ()
		{
			if (cb_send_OTA_CMD_HANDOVER_I == null)
				cb_send_OTA_CMD_HANDOVER_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_Send_OTA_CMD_HANDOVER_I);
			return cb_send_OTA_CMD_HANDOVER_I;
		}

		static bool n_Send_OTA_CMD_HANDOVER_I (IntPtr jnienv, IntPtr native__this, int timeout)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Send_OTA_CMD_HANDOVER (timeout);
		}

		static Delegate cb_send_OTA_CMD_READ_CUST_INFO_B;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='send_OTA_CMD_READ_CUST_INFO' and count(parameter)=1 and parameter[1][@type='byte']]"
		[Register ("send_OTA_CMD_READ_CUST_INFO", "(B)[B", "GetSend_OTA_CMD_READ_CUST_INFO_BHandler")]
		public virtual unsafe byte[] Send_OTA_CMD_READ_CUST_INFO (sbyte cust_id)
		{
			const string __id = "send_OTA_CMD_READ_CUST_INFO.(B)[B";
		
			// cust_id goes as a signed Java byte. The Java byte array result is copied into a new
			// managed array, or null if Java returns null.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (cust_id);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSend_OTA_CMD_READ_CUST_INFO_BHandler ()
		{
			if (cb_send_OTA_CMD_READ_CUST_INFO_B == null)
				cb_send_OTA_CMD_READ_CUST_INFO_B = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, sbyte, IntPtr>) n_Send_OTA_CMD_READ_CUST_INFO_B);
			return cb_send_OTA_CMD_READ_CUST_INFO_B;
		}

		static IntPtr n_Send_OTA_CMD_READ_CUST_INFO_B (IntPtr jnienv, IntPtr native__this, sbyte cust_id)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewArray copies the override's result into a Java array. A null result gives a null
			// reference.
			return JNIEnv.NewArray (__this.Send_OTA_CMD_READ_CUST_INFO (cust_id));
		}

		static Delegate cb_send_OTA_CMD_READ_MP_DATA_B;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='send_OTA_CMD_READ_MP_DATA' and count(parameter)=1 and parameter[1][@type='byte']]"
		[Register ("send_OTA_CMD_READ_MP_DATA", "(B)[B", "GetSend_OTA_CMD_READ_MP_DATA_BHandler")]
		public virtual unsafe byte[] Send_OTA_CMD_READ_MP_DATA (sbyte mp_id)
		{
			const string __id = "send_OTA_CMD_READ_MP_DATA.(B)[B";
		
			// Same shape as Send_OTA_CMD_READ_CUST_INFO: a signed byte id in and a copied byte
			// array, or null, out.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (mp_id);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSend_OTA_CMD_READ_MP_DATA_BHandler ()
		{
			if (cb_send_OTA_CMD_READ_MP_DATA_B == null)
				cb_send_OTA_CMD_READ_MP_DATA_B = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, sbyte, IntPtr>) n_Send_OTA_CMD_READ_MP_DATA_B);
			return cb_send_OTA_CMD_READ_MP_DATA_B;
		}

		static IntPtr n_Send_OTA_CMD_READ_MP_DATA_B (IntPtr jnienv, IntPtr native__this, sbyte mp_id)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewArray (__this.Send_OTA_CMD_READ_MP_DATA (mp_id));
		}

		static Delegate cb_send_OTA_CMD_REBOOT_B;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='send_OTA_CMD_REBOOT' and count(parameter)=1 and parameter[1][@type='byte']]"
		[Register ("send_OTA_CMD_REBOOT", "(B)Z", "GetSend_OTA_CMD_REBOOT_BHandler")]
		public virtual unsafe bool Send_OTA_CMD_REBOOT (sbyte sync)
		{
			const string __id = "send_OTA_CMD_REBOOT.(B)Z";
		
			// sync is a Java byte rather than a boolean, so values other than 0 and 1 can be sent.
			// This method does not restrict them, and how they are handled is left to Java.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (sync);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSend_OTA_CMD_REBOOT_BHandler ()
		{
			if (cb_send_OTA_CMD_REBOOT_B == null)
				cb_send_OTA_CMD_REBOOT_B = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, sbyte, bool>) n_Send_OTA_CMD_REBOOT_B);
			return cb_send_OTA_CMD_REBOOT_B;
		}

		static bool n_Send_OTA_CMD_REBOOT_B (IntPtr jnienv, IntPtr native__this, sbyte sync)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Send_OTA_CMD_REBOOT (sync);
		}

		static Delegate cb_send_OTA_CMD_REBOOT_AND_POWERON_B;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='send_OTA_CMD_REBOOT_AND_POWERON' and count(parameter)=1 and parameter[1][@type='byte']]"
		[Register ("send_OTA_CMD_REBOOT_AND_POWERON", "(B)Z", "GetSend_OTA_CMD_REBOOT_AND_POWERON_BHandler")]
		public virtual unsafe bool Send_OTA_CMD_REBOOT_AND_POWERON (sbyte sync)
		{
			const string __id = "send_OTA_CMD_REBOOT_AND_POWERON.(B)Z";
		
			// Same signed-byte argument and boolean result as Send_OTA_CMD_REBOOT, but a separate
			// Java method.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (sync);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSend_OTA_CMD_REBOOT_AND_POWERON_BHandler ()
		{
			if (cb_send_OTA_CMD_REBOOT_AND_POWERON_B == null)
				cb_send_OTA_CMD_REBOOT_AND_POWERON_B = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, sbyte, bool>) n_Send_OTA_CMD_REBOOT_AND_POWERON_B);
			return cb_send_OTA_CMD_REBOOT_AND_POWERON_B;
		}

		static bool n_Send_OTA_CMD_REBOOT_AND_POWERON_B (IntPtr jnienv, IntPtr native__this, sbyte sync)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Send_OTA_CMD_REBOOT_AND_POWERON (sync);
		}

		static Delegate cb_send_OTA_CMD_UPDATE_B;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='send_OTA_CMD_UPDATE' and count(parameter)=1 and parameter[1][@type='byte']]"
		[Register ("send_OTA_CMD_UPDATE", "(B)Z", "GetSend_OTA_CMD_UPDATE_BHandler")]
		public virtual unsafe bool Send_OTA_CMD_UPDATE (sbyte sync)
		{
			const string __id = "send_OTA_CMD_UPDATE.(B)Z";
		
			// Takes the same single signed byte as the reboot commands and returns Java's boolean
			// unchanged.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (sync);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSend_OTA_CMD_UPDATE_BHandler ()
		{
			if (cb_send_OTA_CMD_UPDATE_B == null)
				cb_send_OTA_CMD_UPDATE_B = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, sbyte, bool>) n_Send_OTA_CMD_UPDATE_B);
			return cb_send_OTA_CMD_UPDATE_B;
		}

		static bool n_Send_OTA_CMD_UPDATE_B (IntPtr jnienv, IntPtr native__this, sbyte sync)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Send_OTA_CMD_UPDATE (sync);
		}

		static Delegate cb_send_OTA_CMD_WRITE_MP_DATA_BarrayB;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='send_OTA_CMD_WRITE_MP_DATA' and count(parameter)=2 and parameter[1][@type='byte'] and parameter[2][@type='byte[]']]"
		[Register ("send_OTA_CMD_WRITE_MP_DATA", "(B[B)V", "GetSend_OTA_CMD_WRITE_MP_DATA_BarrayBHandler")]
		public virtual unsafe void Send_OTA_CMD_WRITE_MP_DATA (sbyte mp_id, byte[]? data)
		{
			const string __id = "send_OTA_CMD_WRITE_MP_DATA.(B[B)V";
			// Same sbyte id as Send_OTA_CMD_READ_MP_DATA, plus a byte array that is copied into
			// Java before the void call and copied back afterwards.
			IntPtr native_data = JNIEnv.NewArray (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (mp_id);
				__args [1] = new JniArgumentValue (native_data);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (data != null) {
					JNIEnv.CopyArray (native_data, data);
					JNIEnv.DeleteLocalRef (native_data);
				}
				GC.KeepAlive (data);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSend_OTA_CMD_WRITE_MP_DATA_BarrayBHandler ()
		{
			if (cb_send_OTA_CMD_WRITE_MP_DATA_BarrayB == null)
				cb_send_OTA_CMD_WRITE_MP_DATA_BarrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, sbyte, IntPtr>) n_Send_OTA_CMD_WRITE_MP_DATA_BarrayB);
			return cb_send_OTA_CMD_WRITE_MP_DATA_BarrayB;
		}

		static void n_Send_OTA_CMD_WRITE_MP_DATA_BarrayB (IntPtr jnienv, IntPtr native__this, sbyte mp_id, IntPtr native_data)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? data = (byte[]?) JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.Send_OTA_CMD_WRITE_MP_DATA (mp_id, data);
			// Writes the override's edits back into the Java array after the void call, the only
			// way changes reach the Java caller.
			if (data != null)
				JNIEnv.CopyArray (data, native_data);
		}

		static Delegate cb_send_OTA_MODE_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='send_OTA_MODE' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("send_OTA_MODE", "(Z)Z", "GetSend_OTA_MODE_ZHandler")]
		public virtual unsafe bool Send_OTA_MODE (bool isEnter)
		{
			const string __id = "send_OTA_MODE.(Z)Z";
		
			// isEnter crosses as a Java boolean, and the boolean result is returned unchanged.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (isEnter);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSend_OTA_MODE_ZHandler ()
		{
			if (cb_send_OTA_MODE_Z == null)
				cb_send_OTA_MODE_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, bool>) n_Send_OTA_MODE_Z);
			return cb_send_OTA_MODE_Z;
		}

		static bool n_Send_OTA_MODE_Z (IntPtr jnienv, IntPtr native__this, bool isEnter)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Send_OTA_MODE (isEnter);
		}

		static Delegate cb_send_ReadReg_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='send_ReadReg' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("send_ReadReg", "(II)I", "GetSend_ReadReg_IIHandler")]
		public virtual unsafe int Send_ReadReg (int read_address, int timeout)
		{
			const string __id = "send_ReadReg.(II)I";
		
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (read_address);
			__args [1] = new JniArgumentValue (timeout);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSend_ReadReg_IIHandler ()
		{
			if (cb_send_ReadReg_II == null)
				cb_send_ReadReg_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int>) n_Send_ReadReg_II);
			return cb_send_ReadReg_II;
		}

		static int n_Send_ReadReg_II (IntPtr jnienv, IntPtr native__this, int read_address, int timeout)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Send_ReadReg (read_address, timeout);
		}

		static Delegate cb_setPreSendCount_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='setPreSendCount' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setPreSendCount", "(I)V", "GetSetPreSendCount_IHandler")]
		public virtual unsafe void SetPreSendCount (int count)
		{
			const string __id = "setPreSendCount.(I)V";
		
			// Calls the Java setPreSendCount method. The PreSentCount property, by contrast, reads
			// and writes the field directly without any Java method.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (count);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSetPreSendCount_IHandler ()
		{
			if (cb_setPreSendCount_I == null)
				cb_setPreSendCount_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetPreSendCount_I);
			return cb_setPreSendCount_I;
		}

		static void n_SetPreSendCount_I (IntPtr jnienv, IntPtr native__this, int count)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetPreSendCount (count);
		}

		static Delegate cb_setTransmission_arrayB;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='setTransmission' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("setTransmission", "([B)V", "GetSetTransmission_arrayBHandler")]
		protected virtual unsafe void SetTransmission (byte[]? command)
		{
			const string __id = "setTransmission.([B)V";
			// Protected, so only derived types call it. The command bytes are copied into a Java
			// array, and any changes Java makes are copied back in finally.
			IntPtr native_command = JNIEnv.NewArray (command);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_command);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (command != null) {
					JNIEnv.CopyArray (native_command, command);
					JNIEnv.DeleteLocalRef (native_command);
				}
				GC.KeepAlive (command);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetSetTransmission_arrayBHandler ()
		{
			if (cb_setTransmission_arrayB == null)
				cb_setTransmission_arrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTransmission_arrayB);
			return cb_setTransmission_arrayB;
		}

		static void n_SetTransmission_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_command)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? command = (byte[]?) JNIEnv.GetArray (native_command, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The override receives a managed copy of the Java array; the null check that follows
			// skips the write-back when Java passed null.
			__this.SetTransmission (command);
			if (command != null)
				JNIEnv.CopyArray (command, native_command);
		}

		static Delegate cb_writeFlashOTA2_Ljava_util_List_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='writeFlashOTA2' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.velrovio.ota.enum_struct.ImageInfo&gt;']]"
		[Register ("writeFlashOTA2", "(Ljava/util/List;)V", "GetWriteFlashOTA2_Ljava_util_List_Handler")]
		public virtual unsafe void WriteFlashOTA2 (global::System.Collections.Generic.IList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo>? listUpdatingImages)
		{
			const string __id = "writeFlashOTA2.(Ljava/util/List;)V";
			// Same list marshaling as the list overload of CheckImageVersionMatch, with the list
			// reference freed in finally.
			IntPtr native_listUpdatingImages = global::Android.Runtime.JavaList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo>.ToLocalJniHandle (listUpdatingImages);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_listUpdatingImages);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_listUpdatingImages);
				GC.KeepAlive (listUpdatingImages);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetWriteFlashOTA2_Ljava_util_List_Handler ()
		{
			if (cb_writeFlashOTA2_Ljava_util_List_ == null)
				cb_writeFlashOTA2_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_WriteFlashOTA2_Ljava_util_List_);
			return cb_writeFlashOTA2_Ljava_util_List_;
		}

		static void n_WriteFlashOTA2_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listUpdatingImages)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java list of ImageInfo objects without taking over its reference before
			// handing it to the override.
			global::System.Collections.Generic.IList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo>? listUpdatingImages = global::Android.Runtime.JavaList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo>.FromJniHandle (native_listUpdatingImages, JniHandleOwnership.DoNotTransfer);
			__this.WriteFlashOTA2 (listUpdatingImages);
		}

		static Delegate cb_writeFlashOTA2_imp_arrayB;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='writeFlashOTA2_imp' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("writeFlashOTA2_imp", "([B)V", "GetWriteFlashOTA2_imp_arrayBHandler")]
		public virtual unsafe void WriteFlashOTA2_imp (byte[]? data)
		{
			const string __id = "writeFlashOTA2_imp.([B)V";
			// Copies data into a new Java byte array, or passes a zero handle for null, before the
			// void call.
			IntPtr native_data = JNIEnv.NewArray (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_data);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (data != null) {
					JNIEnv.CopyArray (native_data, data);
					JNIEnv.DeleteLocalRef (native_data);
				}
				GC.KeepAlive (data);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetWriteFlashOTA2_imp_arrayBHandler ()
		{
			if (cb_writeFlashOTA2_imp_arrayB == null)
				cb_writeFlashOTA2_imp_arrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_WriteFlashOTA2_imp_arrayB);
			return cb_writeFlashOTA2_imp_arrayB;
		}

		static void n_WriteFlashOTA2_imp_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_data)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? data = (byte[]?) JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The override receives a managed copy; the null check after it keeps a null argument
			// from being written back.
			__this.WriteFlashOTA2_imp (data);
			if (data != null)
				JNIEnv.CopyArray (data, native_data);
		}

		static Delegate cb_writeFlashOTA2_try_crc_arrayB;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObjOTA']/method[@name='writeFlashOTA2_try_crc' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("writeFlashOTA2_try_crc", "([B)V", "GetWriteFlashOTA2_try_crc_arrayBHandler")]
		public virtual unsafe void WriteFlashOTA2_try_crc (byte[]? data)
		{
			const string __id = "writeFlashOTA2_try_crc.([B)V";
			// Same byte-array pattern as WriteFlashOTA2_imp but a separate Java method: the array
			// is copied in before the call and back afterwards.
			IntPtr native_data = JNIEnv.NewArray (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_data);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (data != null) {
					JNIEnv.CopyArray (native_data, data);
					JNIEnv.DeleteLocalRef (native_data);
				}
				GC.KeepAlive (data);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "HAA0601:Value type to object type conversion allocates", Justification = "Some JCW members are passed as Object.")]
		static Delegate GetWriteFlashOTA2_try_crc_arrayBHandler ()
		{
			if (cb_writeFlashOTA2_try_crc_arrayB == null)
				cb_writeFlashOTA2_try_crc_arrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_WriteFlashOTA2_try_crc_arrayB);
			return cb_writeFlashOTA2_try_crc_arrayB;
		}

		static void n_WriteFlashOTA2_try_crc_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_data)
		{
			global::Com.Velrovio.Ota.DevObjOTA __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObjOTA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? data = (byte[]?) JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// Runs the managed override on a copied array, whose edits are then written back to
			// the Java array when it is not null.
			__this.WriteFlashOTA2_try_crc (data);
			if (data != null)
				JNIEnv.CopyArray (data, native_data);
		}

	}
}
