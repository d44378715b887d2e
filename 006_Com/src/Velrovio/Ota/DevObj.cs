/*
 * Exposes the Java class com/velrovio/ota/DevObj to managed code through JNI, so that managed code
 * can call it and managed subclasses can override it. Each property reads or writes a Java
 * instance field directly by name and JNI signature, and each public method calls its Java
 * counterpart virtually through the shared _members lookup. Calls also go the other way: for each
 * overridable method, a static n_ callback, built once on demand by its Get...Handler method,
 * finds the managed peer, converts the arguments, calls the managed virtual method and converts
 * the result back for Java. Write has no body here, so a concrete subclass such as DevObjInvoker
 * must supply it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Velrovio.Ota {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObj']"
	[global::Android.Runtime.Register ("com/velrovio/ota/DevObj", DoNotGenerateAcw=true)]
	public abstract partial class DevObj : global::Java.Lang.Object {
		/// <summary>
		/// Member lookup bound to the Java class com/velrovio/ota/DevObj. Every field and method key
		/// below is resolved against that class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/velrovio/ota/DevObj", typeof (DevObj));

		/// <summary>
		/// Maps the Java int field _id. Nothing is cached on the managed side, so each get or set
		/// crosses JNI and sees the current Java value.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE1006:Naming Styles", Justification = "Follow Xamarin property naming convention")]
		[Register ("_id")]
		protected int Id {
			get {
				const string __id = "_id.I";
				return _members.InstanceFields.GetInt32Value (__id, this);
			}
			set {
				const string __id = "_id.I";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		/// <summary>
		/// Maps the Java boolean field _isCountMoreFrame, using descriptor Z for boolean.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE1006:Naming Styles", Justification = "Follow Xamarin property naming convention")]
		[Register ("_isCountMoreFrame")]
		protected bool IsCountMoreFrame {
			get {
				const string __id = "_isCountMoreFrame.Z";
				return _members.InstanceFields.GetBooleanValue (__id, this);
			}
			set {
				const string __id = "_isCountMoreFrame.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		/// <summary>
		/// Maps the Java boolean field _isLogTxRx, read and written on every access in the same way
		/// as IsCountMoreFrame.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE1006:Naming Styles", Justification = "Follow Xamarin property naming convention")]
		[Register ("_isLogTxRx")]
		protected bool IsLogTxRx {
			get {
				const string __id = "_isLogTxRx.Z";
				return _members.InstanceFields.GetBooleanValue (__id, this);
			}
			set {
				const string __id = "_isLogTxRx.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		/// <summary>
		/// Maps the Java field _listBuf, whose type is java.util.List, onto a managed IList.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE1006:Naming Styles", Justification = "Follow Xamarin property naming convention")]
		[Register ("_listBuf")]
		protected global::System.Collections.IList ListBuf {
			get {
				const string __id = "_listBuf.Ljava/util/List;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// TransferLocalRef gives the local reference from GetObjectValue to the JavaList
				// wrapper, so that reference is not deleted here.
				return global::Android.Runtime.JavaList.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "_listBuf.Ljava/util/List;";
				// A local JNI reference is needed to store the value into the object field. Once
				// the field is set, the field refers to the list itself, so the local reference
				// can go.
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					// This runs even if SetValue throws, so repeated assignments do not build up
					// local references.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Maps the Java List field _listFrameTrx. Get and set follow the same reference handling
		/// as ListBuf.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE1006:Naming Styles", Justification = "Follow Xamarin property naming convention")]
		[Register ("_listFrameTrx")]
		protected global::System.Collections.IList ListFrameTrx {
			get {
				const string __id = "_listFrameTrx.Ljava/util/List;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JavaList.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "_listFrameTrx.Ljava/util/List;";
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Maps the Java List field _listRRI. Get and set follow the same reference handling as
		/// ListBuf.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE1006:Naming Styles", Justification = "Follow Xamarin property naming convention")]
		[Register ("_listRRI")]
		protected global::System.Collections.IList ListRRI {
			get {
				const string __id = "_listRRI.Ljava/util/List;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JavaList.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "_listRRI.Ljava/util/List;";
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Maps the Java int field _moreFrameCount, with descriptor I.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE1006:Naming Styles", Justification = "Follow Xamarin property naming convention")]
		[Register ("_moreFrameCount")]
		protected int MoreFrameCount {
			get {
				const string __id = "_moreFrameCount.I";
				return _members.InstanceFields.GetInt32Value (__id, this);
			}
			set {
				const string __id = "_moreFrameCount.I";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		/// <summary>
		/// JNI handle of the Java class com/velrovio/ota/DevObj, taken from the same member lookup
		/// that the properties and methods use.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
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
		/// Wraps an existing Java object. The transfer argument tells the base whether this peer
		/// takes over javaReference or leaves it with the caller.
		/// </summary>
		protected DevObj (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached delegate for Java calls to addRRI(byte). It stays null until the handler is first
		/// requested.
		/// </summary>
		static Delegate? cb_addRRI_B;
#pragma warning disable 0169
		/// <summary>
		/// Named in AddRRI(sbyte)'s Register attribute. It builds the wrapper around n_AddRRI_B on
		/// first use and returns the same delegate on every later call.
		/// </summary>
		static Delegate GetAddRRI_BHandler ()
		{
			if (cb_addRRI_B == null)
				cb_addRRI_B = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPB_L) n_AddRRI_B);
			return cb_addRRI_B;
		}

		/// <summary>
		/// Entry point for Java calls to addRRI(byte). DoNotTransfer leaves native__this owned by
		/// the JNI caller. The managed peer's AddRRI result goes back to Java as a new local
		/// reference.
		/// </summary>
		static IntPtr n_AddRRI_B (IntPtr jnienv, IntPtr native__this, sbyte command_type)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObj> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.AddRRI (command_type));
		}
#pragma warning restore 0169

		static Delegate? cb_addRRI_BS;
#pragma warning disable 0169
		static Delegate GetAddRRI_BSHandler ()
		{
			if (cb_addRRI_BS == null)
				cb_addRRI_BS = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPBS_L) n_AddRRI_BS);
			return cb_addRRI_BS;
		}

		/// <summary>
		/// Same as n_AddRRI_B, but also passes the short transmission argument to the two-argument
		/// AddRRI.
		/// </summary>
		static IntPtr n_AddRRI_BS (IntPtr jnienv, IntPtr native__this, sbyte command_type, short transmission)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObj> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.AddRRI (command_type, transmission));
		}
#pragma warning restore 0169

		static Delegate? cb_addRRI_Lcom_velrovio_ota_ResReadInfo_;
#pragma warning disable 0169
		static Delegate GetAddRRI_Lcom_velrovio_ota_ResReadInfo_Handler ()
		{
			if (cb_addRRI_Lcom_velrovio_ota_ResReadInfo_ == null)
				cb_addRRI_Lcom_velrovio_ota_ResReadInfo_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddRRI_Lcom_velrovio_ota_ResReadInfo_);
			return cb_addRRI_Lcom_velrovio_ota_ResReadInfo_;
		}

		/// <summary>
		/// Entry point for Java calls to addRRI(ResReadInfo). A Java null arrives as a zero handle,
		/// so rri may be null when AddRRI is called.
		/// </summary>
		static void n_AddRRI_Lcom_velrovio_ota_ResReadInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_rri)
		{
			global::Com.Velrovio.Ota.DevObj __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObj> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Velrovio.Ota.ResReadInfo? rri = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.ResReadInfo> (native_rri, JniHandleOwnership.DoNotTransfer);
			__this.AddRRI (rri);
		}
#pragma warning restore 0169

		static Delegate? cb_addRRI_DSP;
#pragma warning disable 0169
		static Delegate GetAddRRI_DSPHandler ()
		{
			if (cb_addRRI_DSP == null)
				cb_addRRI_DSP = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_AddRRI_DSP);
			return cb_addRRI_DSP;
		}

		/// <summary>
		/// Entry point for addRRI_DSP(). It takes no arguments and returns the managed result as a
		/// local reference.
		/// </summary>
		static IntPtr n_AddRRI_DSP (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObj> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.AddRRI_DSP ());
		}
#pragma warning restore 0169

		static Delegate? cb_addRRI_HA;
#pragma warning disable 0169
		static Delegate GetAddRRI_HAHandler ()
		{
			if (cb_addRRI_HA == null)
				cb_addRRI_HA = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_AddRRI_HA);
			return cb_addRRI_HA;
		}

		/// <summary>
		/// Entry point for addRRI_HA(), handled the same way as n_AddRRI_DSP.
		/// </summary>
		static IntPtr n_AddRRI_HA (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObj> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.AddRRI_HA ());
		}
#pragma warning restore 0169

		static Delegate? cb_addRRI_MMI;
#pragma warning disable 0169
		static Delegate GetAddRRI_MMIHandler ()
		{
			if (cb_addRRI_MMI == null)
				cb_addRRI_MMI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_AddRRI_MMI);
			return cb_addRRI_MMI;
		}

		/// <summary>
		/// Entry point for addRRI_MMI(), handled the same way as n_AddRRI_DSP.
		/// </summary>
		static IntPtr n_AddRRI_MMI (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObj> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.AddRRI_MMI ());
		}
#pragma warning restore 0169

		static Delegate? cb_addRRI_OTA;
#pragma warning disable 0169
		static Delegate GetAddRRI_OTAHandler ()
		{
			if (cb_addRRI_OTA == null)
				cb_addRRI_OTA = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_AddRRI_OTA);
			return cb_addRRI_OTA;
		}

		/// <summary>
		/// Entry point for addRRI_OTA(), handled the same way as n_AddRRI_DSP.
		/// </summary>
		static IntPtr n_AddRRI_OTA (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObj> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.AddRRI_OTA ());
		}
#pragma warning restore 0169

		static Delegate? cb_onDataReceived_arrayB;
#pragma warning disable 0169
		static Delegate GetOnDataReceived_arrayBHandler ()
		{
			if (cb_onDataReceived_arrayB == null)
				cb_onDataReceived_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnDataReceived_arrayB);
			return cb_onDataReceived_arrayB;
		}

		/// <summary>
		/// Entry point for Java calls to onDataReceived(byte[]). The Java array is copied into a
		/// managed byte array before OnDataReceived runs.
		/// </summary>
		static void n_OnDataReceived_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_rep)
		{
			global::Com.Velrovio.Ota.DevObj __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObj> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			Byte[]? rep = (Byte[]?) JNIEnv.GetArray (native_rep, JniHandleOwnership.DoNotTransfer, typeof (Byte));
			__this.OnDataReceived (rep);
			// Copies the managed array back into the Java array, so bytes changed by a managed
			// override reach the Java caller. A null array skips this step.
			if (rep != null)
				JNIEnv.CopyArray (rep, native_rep);
		}
#pragma warning restore 0169

		[Register (".ctor", "()V", "")]
		public unsafe DevObj () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means this peer was bound to an existing Java object before the
			// body ran. Returning here avoids creating a second Java instance.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
				// Passing the runtime type rather than typeof(DevObj) lets a managed subclass
				// create an instance of its own registered Java class.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// The peer takes the handle before FinishCreateInstance runs the "()V" constructor
				// on that object.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		static Delegate? cb_write_arrayBLjava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Named in Write's Register attribute. Because Write has no body in DevObj, Java calls to
		/// write reach the managed implementation through this handler.
		/// </summary>
		static Delegate GetWrite_arrayBLjava_lang_String_Handler ()
		{
			if (cb_write_arrayBLjava_lang_String_ == null)
				cb_write_arrayBLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Write_arrayBLjava_lang_String_);
			return cb_write_arrayBLjava_lang_String_;
		}

		/// <summary>
		/// Converts the Java byte array and string to managed values and calls Write. It then
		/// copies the array back so that changes made by Write are seen by Java.
		/// </summary>
		static void n_Write_arrayBLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Velrovio.Ota.DevObj __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObj> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			Byte[]? p0 = (Byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (Byte));
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Write (p0!, p1!);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		static Delegate? cb_write_tracer_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetWrite_tracer_Ljava_lang_String_Handler ()
		{
			if (cb_write_tracer_Ljava_lang_String_ == null)
				cb_write_tracer_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Write_tracer_Ljava_lang_String_);
			return cb_write_tracer_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point for write_tracer(String). The managed bool goes straight back as the Java
		/// boolean with no conversion.
		/// </summary>
		static bool n_Write_tracer_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_str)
		{
			global::Com.Velrovio.Ota.DevObj __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObj> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? str = JNIEnv.GetString (native_str, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Write_tracer (str!);
			return __ret;
		}
#pragma warning restore 0169

		static Delegate? cb_write_tracer_res_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetWrite_tracer_res_Ljava_lang_String_Handler ()
		{
			if (cb_write_tracer_res_Ljava_lang_String_ == null)
				cb_write_tracer_res_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Write_tracer_res_Ljava_lang_String_);
			return cb_write_tracer_res_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point for write_tracer_res(String). The managed string result becomes a new Java
		/// string returned to the caller.
		/// </summary>
		static IntPtr n_Write_tracer_res_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_str)
		{
			global::Com.Velrovio.Ota.DevObj __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.DevObj> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? str = JNIEnv.GetString (native_str, JniHandleOwnership.DoNotTransfer);
			string? __ret = __this.Write_tracer_res (str!);
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObj']/method[@name='addRRI' and count(parameter)=1 and parameter[1][@type='byte']]"
		[Register ("addRRI", "(B)Lcom/velrovio/ota/ResReadInfo;", "GetAddRRI_BHandler")]
		public virtual unsafe global::Com.Velrovio.Ota.ResReadInfo? AddRRI (sbyte command_type)
		{
			// The method key joins the Java name with its JNI signature. Here (B) takes a byte and
			// the method returns a ResReadInfo.
			const string __id = "addRRI.(B)Lcom/velrovio/ota/ResReadInfo;";
			try {
				// One stack slot for each Java parameter. It is freed when the method returns, so
				// nothing goes on the heap.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (command_type);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef lets GetObject take over the returned local reference, giving
				// either an existing managed peer or a new wrapper for it.
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.ResReadInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObj']/method[@name='addRRI' and count(parameter)=2 and parameter[1][@type='byte'] and parameter[2][@type='short']]"
		[Register ("addRRI", "(BS)Lcom/velrovio/ota/ResReadInfo;", "GetAddRRI_BSHandler")]
		public virtual unsafe global::Com.Velrovio.Ota.ResReadInfo? AddRRI (sbyte command_type, short transmission)
		{
			// Signature (BS) selects the overload that takes a byte followed by a short, in that
			// order in the argument slots.
			const string __id = "addRRI.(BS)Lcom/velrovio/ota/ResReadInfo;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (command_type);
				__args [1] = new JniArgumentValue (transmission);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.ResReadInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObj']/method[@name='addRRI' and count(parameter)=1 and parameter[1][@type='com.velrovio.ota.ResReadInfo']]"
		[Register ("addRRI", "(Lcom/velrovio/ota/ResReadInfo;)V", "GetAddRRI_Lcom_velrovio_ota_ResReadInfo_Handler")]
		public virtual unsafe void AddRRI (global::Com.Velrovio.Ota.ResReadInfo? rri)
		{
			const string __id = "addRRI.(Lcom/velrovio/ota/ResReadInfo;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null rri is passed as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((rri == null) ? IntPtr.Zero : ((global::Java.Lang.Object) rri).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps rri from being collected until the Java call has returned, so its handle
				// stays valid while in use.
				global::System.GC.KeepAlive (rri);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObj']/method[@name='addRRI_DSP' and count(parameter)=0]"
		[Register ("addRRI_DSP", "()Lcom/velrovio/ota/ResReadInfo;", "GetAddRRI_DSPHandler")]
		public virtual unsafe global::Com.Velrovio.Ota.ResReadInfo? AddRRI_DSP ()
		{
			// A null argument pointer is passed because addRRI_DSP takes no parameters.
			const string __id = "addRRI_DSP.()Lcom/velrovio/ota/ResReadInfo;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.ResReadInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObj']/method[@name='addRRI_HA' and count(parameter)=0]"
		[Register ("addRRI_HA", "()Lcom/velrovio/ota/ResReadInfo;", "GetAddRRI_HAHandler")]
		public virtual unsafe global::Com.Velrovio.Ota.ResReadInfo? AddRRI_HA ()
		{
			// A no-argument call returning ResReadInfo, built the same way as AddRRI_DSP.
			const string __id = "addRRI_HA.()Lcom/velrovio/ota/ResReadInfo;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.ResReadInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObj']/method[@name='addRRI_MMI' and count(parameter)=0]"
		[Register ("addRRI_MMI", "()Lcom/velrovio/ota/ResReadInfo;", "GetAddRRI_MMIHandler")]
		public virtual unsafe global::Com.Velrovio.Ota.ResReadInfo? AddRRI_MMI ()
		{
			// A no-argument call returning ResReadInfo, built the same way as AddRRI_DSP.
			const string __id = "addRRI_MMI.()Lcom/velrovio/ota/ResReadInfo;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.ResReadInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObj']/method[@name='addRRI_OTA' and count(parameter)=0]"
		[Register ("addRRI_OTA", "()Lcom/velrovio/ota/ResReadInfo;", "GetAddRRI_OTAHandler")]
		public virtual unsafe global::Com.Velrovio.Ota.ResReadInfo? AddRRI_OTA ()
		{
			// A no-argument call returning ResReadInfo, built the same way as AddRRI_DSP.
			const string __id = "addRRI_OTA.()Lcom/velrovio/ota/ResReadInfo;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.ResReadInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObj']/method[@name='onDataReceived' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("onDataReceived", "([B)V", "GetOnDataReceived_arrayBHandler")]
		public virtual unsafe void OnDataReceived (byte[] rep)
		{
			const string __id = "onDataReceived.([B)V";
			// NewArray makes a Java byte array holding rep's contents for the call.
			IntPtr native_rep = JNIEnv.NewArray (rep);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_rep);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (rep != null) {
					// Copies the Java array back into rep, so bytes changed by the Java method
					// show up to the managed caller. The local reference is then released.
					JNIEnv.CopyArray (native_rep, rep);
					JNIEnv.DeleteLocalRef (native_rep);
				}
				global::System.GC.KeepAlive (rep);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObj']/method[@name='write' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='java.lang.String']]"
		[Register ("write", "([BLjava/lang/String;)V", "GetWrite_arrayBLjava_lang_String_Handler")]
		public abstract unsafe void Write (byte[] p0, string p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObj']/method[@name='write_tracer' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("write_tracer", "(Ljava/lang/String;)Z", "GetWrite_tracer_Ljava_lang_String_Handler")]
		public virtual unsafe bool Write_tracer (string str)
		{
			// Passes str as a new Java string and returns the Java boolean result unchanged.
			const string __id = "write_tracer.(Ljava/lang/String;)Z";
			IntPtr native_str = JNIEnv.NewString (str);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_str);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// The temporary Java string is deleted whether or not the call throws.
				JNIEnv.DeleteLocalRef (native_str);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='DevObj']/method[@name='write_tracer_res' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("write_tracer_res", "(Ljava/lang/String;)Ljava/lang/String;", "GetWrite_tracer_res_Ljava_lang_String_Handler")]
		public virtual unsafe string? Write_tracer_res (string str)
		{
			// Passes str as a Java string. The returned Java string is turned into a managed
			// string, and TransferLocalRef releases its local reference once converted.
			const string __id = "write_tracer_res.(Ljava/lang/String;)Ljava/lang/String;";
			IntPtr native_str = JNIEnv.NewString (str);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_str);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the argument string after the call, on both the normal and the
				// exception path.
				JNIEnv.DeleteLocalRef (native_str);
			}
		}
	}
}
