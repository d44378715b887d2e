/*
 * Exposes the Java class com/velrovio/ota/ReadImageFile to .NET through JNI. Each property and
 * method forwards to the Java member with the same name and signature through the shared _members
 * table. Strings, byte arrays, lists and peer objects are marshalled across the boundary, and the
 * temporary local references this makes are released afterwards. Each virtual member comes as a
 * triple: a Get...Handler that lazily builds and caches a delegate in a cb_ field, an n_ callback
 * that Java uses when a managed subclass overrides the member, and the public member itself.
 * Static methods and the two fields forward directly, with no callback path. Instance members
 * dispatch on this object's Java handle, so a constructor must have bound one first.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Velrovio.Ota.Enum_struct;

namespace Com.Velrovio.Ota {
	/// <java-name>
	/// com/velrovio/ota/ReadImageFile
	/// </java-name>
	[global::Android.Runtime.Register ("com/velrovio/ota/ReadImageFile", DoNotGenerateAcw=true)]
	public class ReadImageFile : global::Java.Lang.Object {
		/// <summary>
		/// Each cb_ field caches the delegate that its Get...Handler builds. The fields start null
		/// and are filled on the first request; later requests reuse the same delegate.
		/// </summary>
		static Delegate? cb_isFullImage;
		static Delegate? cb_isLeft;
		static Delegate? cb_getListImageInfo;
		static Delegate? cb_ImageLength;
		static Delegate? cb_checkImageVersionMatch_II;
		static Delegate? cb_checkImageVersionMatch_IILjava_util_List_;
		static Delegate? cb_checkImageVersionMatch_ILjava_lang_String_;
		static Delegate? cb_checkImageVersionMatch_ILjava_lang_String_Ljava_util_List_;
		static Delegate? cb_getCustomerVersion_Lcom_velrovio_ota_enum_struct_FileSystemTable_ImageName_;
		static Delegate? cb_getImageInfo_Lcom_velrovio_ota_enum_struct_FileSystemTable_ImageName_;
		static Delegate? cb_read_arrayB;

		// Metadata.xml XPath class reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ReadImageFile']/field[@name='Filename']"
		[Register ("Filename")]
		public string? Filename {
			// Reads the Java instance field by its name and JNI type descriptor. TransferLocalRef
			// lets GetString release the local reference once the characters are copied.
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("Filename.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Creates a temporary Java string for the new value. The finally block deletes
				// this local reference even if SetValue throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("Filename.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ReadImageFile']/field[@name='IS_CPA']"
		[Register ("IS_CPA")]
		public static bool IsCpa {
			// Static boolean field IS_CPA, addressed as name.descriptor, where Z is the JNI code
			// for boolean. It is shared by every instance and by the Java side.
			get {
				return _members.StaticFields.GetBooleanValue ("IS_CPA.Z");
			}
			set {
				_members.StaticFields.SetValue ("IS_CPA.Z", value);
			}
		}

		/// <summary>
		/// JNI class reference for com/velrovio/ota/ReadImageFile, taken from the peer type that
		/// _members holds.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the Java.Lang.Object base the Java class and the
		/// managed type that this binding represents.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object. The transfer argument says whether this wrapper takes
		/// over the passed reference or leaves it with the caller.
		/// </summary>
		protected ReadImageFile (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ReadImageFile']/constructor[@name='ReadImageFile' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ReadImageFile () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means this peer is already bound to a Java object, so no second
			// Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// StartCreateInstance allocates the Java object for the runtime type, which may be a
			// managed subclass. SetHandle runs before FinishCreateInstance so that, if the Java
			// ()V constructor calls overridden virtual methods, they can find this managed peer.
			var __jobjectRef = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__jobjectRef.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ReadImageFile']/constructor[@name='ReadImageFile' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register (".ctor", "([B)V", "")]
		public unsafe ReadImageFile (byte[] buf) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// NewArray copies buf into a fresh Java byte[]. A null buf is neither copied back nor
			// deleted, because of the null check in the finally block.
			IntPtr native_buf = JNIEnv.NewArray (buf);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_buf);
				var __jobjectRef = _members.InstanceMethods.StartCreateInstance ("([B)V", GetType (), __args);
				SetHandle (__jobjectRef.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("([B)V", this, __args);
			} finally {
				// Copies the Java array back into buf after the constructor, so the caller sees
				// any bytes the Java side wrote, and then frees the local reference.
				if (buf != null) {
					JNIEnv.CopyArray (native_buf, buf);
					JNIEnv.DeleteLocalRef (native_buf);
				}
				// Keeps buf reachable until the native call and the copy-back have finished.
				global::System.GC.KeepAlive (buf);
			}
		}

		/// <summary>
		/// Connector named in the Register attribute of IsFullImage. It is resolved by that name
		/// when a managed subclass overrides the member, and it creates the n_ callback delegate
		/// only once.
		/// </summary>
		static Delegate GetIsFullImageHandler ()
		{
			if (cb_isFullImage == null)
				cb_isFullImage = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsFullImage);
			return cb_isFullImage;
		}

		/// <summary>
		/// Used when Java calls isFullImage on an object whose managed type overrides IsFullImage.
		/// It finds the managed peer for native__this without taking ownership of Java's reference,
		/// then returns that peer's property value.
		/// </summary>
		static bool n_IsFullImage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.ReadImageFile __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.ReadImageFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsFullImage;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ReadImageFile']/method[@name='isFullImage' and count(parameter)=0]"
		public virtual unsafe bool IsFullImage {
			[Register ("isFullImage", "()Z", "GetIsFullImageHandler")]
			get {
				// The id is the method name, a dot, and the JNI signature; ()Z means no arguments
				// and a boolean result. InvokeVirtualBooleanMethod dispatches virtually, so a Java
				// subclass override is honoured. The empty finally block does nothing.
				const string __id = "isFullImage.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Same lazy pattern as GetIsFullImageHandler, serving the isLeft override path.
		/// </summary>
		static Delegate GetIsLeftHandler ()
		{
			if (cb_isLeft == null)
				cb_isLeft = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsLeft);
			return cb_isLeft;
		}

		/// <summary>
		/// Returns the value of a managed IsLeft override to a Java caller.
		/// </summary>
		static bool n_IsLeft (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.ReadImageFile __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.ReadImageFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsLeft;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ReadImageFile']/method[@name='isLeft' and count(parameter)=0]"
		public virtual unsafe bool IsLeft {
			[Register ("isLeft", "()Z", "GetIsLeftHandler")]
			get {
				// Calls the Java method isLeft()Z virtually and returns its boolean unchanged.
				const string __id = "isLeft.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate GetGetListImageInfoHandler ()
		{
			if (cb_getListImageInfo == null)
				cb_getListImageInfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetListImageInfo);
			return cb_getListImageInfo;
		}

		/// <summary>
		/// Converts the IList returned by a managed override into a local JNI reference, which Java
		/// receives as the method result.
		/// </summary>
		static IntPtr n_GetListImageInfo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.ReadImageFile __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.ReadImageFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JavaList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo>.ToLocalJniHandle (__this.ListImageInfo);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ReadImageFile']/method[@name='getListImageInfo' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo> ListImageInfo {
			[Register ("getListImageInfo", "()Ljava/util/List;", "GetGetListImageInfoHandler")]
			get {
				// ()Ljava/util/List; means no arguments and a java.util.List result.
				const string __id = "getListImageInfo.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// FromJniHandle takes over the returned local reference and wraps it as an
					// IList of ImageInfo. The ! operator only silences the nullable warning.
					return JavaList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		static Delegate GetImageLengthHandler ()
		{
			if (cb_ImageLength == null)
				cb_ImageLength = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_ImageLength);
			return cb_ImageLength;
		}

		/// <summary>
		/// Forwards a Java call of ImageLength to a managed override and returns its int.
		/// </summary>
		static int n_ImageLength (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Velrovio.Ota.ReadImageFile __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.ReadImageFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ImageLength ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ReadImageFile']/method[@name='ImageLength' and count(parameter)=0]"
		[Register ("ImageLength", "()I", "GetImageLengthHandler")]
		public virtual unsafe int ImageLength ()
		{
			const string __id = "ImageLength.()I";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Each of the four instance overloads of checkImageVersionMatch has its own cached
		/// delegate and callback. They are told apart by the JNI signature embedded in their names.
		/// </summary>
		static Delegate GetCheckImageVersionMatch_IIHandler ()
		{
			if (cb_checkImageVersionMatch_II == null)
				cb_checkImageVersionMatch_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_CheckImageVersionMatch_II);
			return cb_checkImageVersionMatch_II;
		}

		/// <summary>
		/// Java passes both ints by value, so only the peer needs to be looked up before calling
		/// the (int, int) overload.
		/// </summary>
		static void n_CheckImageVersionMatch_II (IntPtr jnienv, IntPtr native__this, int dut_part_no, int chip_id)
		{
			global::Com.Velrovio.Ota.ReadImageFile __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.ReadImageFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CheckImageVersionMatch (dut_part_no, chip_id);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ReadImageFile']/method[@name='checkImageVersionMatch' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("checkImageVersionMatch", "(II)V", "GetCheckImageVersionMatch_IIHandler")]
		public virtual unsafe void CheckImageVersionMatch (int dut_part_no, int chip_id)
		{
			const string __id = "checkImageVersionMatch.(II)V";

			// Arguments go into a stack buffer in the order of the (II)V signature: dut_part_no
			// first, chip_id second. Swapping them would silently change the meaning of the call.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (dut_part_no);
			__args [1] = new JniArgumentValue (chip_id);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate GetCheckImageVersionMatch_IILjava_util_List_Handler ()
		{
			if (cb_checkImageVersionMatch_IILjava_util_List_ == null)
				cb_checkImageVersionMatch_IILjava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIL_V) n_CheckImageVersionMatch_IILjava_util_List_);
			return cb_checkImageVersionMatch_IILjava_util_List_;
		}

		/// <summary>
		/// The incoming list reference is still owned by Java, hence DoNotTransfer; it is wrapped
		/// here but never deleted.
		/// </summary>
		static void n_CheckImageVersionMatch_IILjava_util_List_ (IntPtr jnienv, IntPtr native__this, int dut_part_no, int chip_id, IntPtr native_list)
		{
			global::Com.Velrovio.Ota.ReadImageFile __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.ReadImageFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo>? list = JavaList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo>.FromJniHandle (native_list, JniHandleOwnership.DoNotTransfer)!;
			__this.CheckImageVersionMatch (dut_part_no, chip_id, list);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ReadImageFile']/method[@name='checkImageVersionMatch' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='java.util.List&lt;com.velrovio.ota.enum_struct.ImageInfo&gt;']]"
		[Register ("checkImageVersionMatch", "(IILjava/util/List;)V", "GetCheckImageVersionMatch_IILjava_util_List_Handler")]
		public virtual unsafe void CheckImageVersionMatch (int dut_part_no, int chip_id, global::System.Collections.Generic.IList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo>? list)
		{
			const string __id = "checkImageVersionMatch.(IILjava/util/List;)V";
			// Turns list into a local JNI reference for the call. The finally block deletes that
			// reference, and KeepAlive keeps list reachable until the Java method has returned.
			IntPtr native_list = JavaList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo>.ToLocalJniHandle (list);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (dut_part_no);
				__args [1] = new JniArgumentValue (chip_id);
				__args [2] = new JniArgumentValue (native_list);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_list);
				GC.KeepAlive (list);
			}
		}

		static Delegate GetCheckImageVersionMatch_ILjava_lang_String_Handler ()
		{
			if (cb_checkImageVersionMatch_ILjava_lang_String_ == null)
				cb_checkImageVersionMatch_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_CheckImageVersionMatch_ILjava_lang_String_);
			return cb_checkImageVersionMatch_ILjava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string to a managed string with DoNotTransfer, leaving Java's
		/// reference untouched before calling the (int, string) overload.
		/// </summary>
		static void n_CheckImageVersionMatch_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int dut_part_no, IntPtr native_dut_mcu_versio)
		{
			global::Com.Velrovio.Ota.ReadImageFile __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.ReadImageFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? dut_mcu_versio = JNIEnv.GetString (native_dut_mcu_versio, JniHandleOwnership.DoNotTransfer)!;
			__this.CheckImageVersionMatch (dut_part_no, dut_mcu_versio);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ReadImageFile']/method[@name='checkImageVersionMatch' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("checkImageVersionMatch", "(ILjava/lang/String;)V", "GetCheckImageVersionMatch_ILjava_lang_String_Handler")]
		public virtual unsafe void CheckImageVersionMatch (int dut_part_no, string? dut_mcu_versio)
		{
			const string __id = "checkImageVersionMatch.(ILjava/lang/String;)V";
			// Makes a temporary Java string for the version, which the finally block deletes
			// whether or not the call throws.
			IntPtr native_dut_mcu_versio = JNIEnv.NewString (dut_mcu_versio);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (dut_part_no);
				__args [1] = new JniArgumentValue (native_dut_mcu_versio);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_dut_mcu_versio);
			}
		}

		static Delegate GetCheckImageVersionMatch_ILjava_lang_String_Ljava_util_List_Handler ()
		{
			if (cb_checkImageVersionMatch_ILjava_lang_String_Ljava_util_List_ == null)
				cb_checkImageVersionMatch_ILjava_lang_String_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILL_V) n_CheckImageVersionMatch_ILjava_lang_String_Ljava_util_List_);
			return cb_checkImageVersionMatch_ILjava_lang_String_Ljava_util_List_;
		}

		/// <summary>
		/// Unwraps both reference arguments with DoNotTransfer, because Java keeps ownership of the
		/// string and the list for the whole call.
		/// </summary>
		static void n_CheckImageVersionMatch_ILjava_lang_String_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, int dut_part_no, IntPtr native_dut_mcu_version, IntPtr native_list)
		{
			global::Com.Velrovio.Ota.ReadImageFile __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.ReadImageFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? dut_mcu_version = JNIEnv.GetString (native_dut_mcu_version, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo>? list = JavaList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo>.FromJniHandle (native_list, JniHandleOwnership.DoNotTransfer)!;
			__this.CheckImageVersionMatch (dut_part_no, dut_mcu_version, list);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ReadImageFile']/method[@name='checkImageVersionMatch' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.List&lt;com.velrovio.ota.enum_struct.ImageInfo&gt;']]"
		[Register ("checkImageVersionMatch", "(ILjava/lang/String;Ljava/util/List;)V", "GetCheckImageVersionMatch_ILjava_lang_String_Ljava_util_List_Handler")]
		public virtual unsafe void CheckImageVersionMatch (int dut_part_no, string? dut_mcu_version, global::System.Collections.Generic.IList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo>? list)
		{
			const string __id = "checkImageVersionMatch.(ILjava/lang/String;Ljava/util/List;)V";
			IntPtr native_dut_mcu_version = JNIEnv.NewString (dut_mcu_version);
			// Two local references are made, one for the string and one for the list, and both are
			// released in finally once the virtual call returns.
			IntPtr native_list = JavaList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo>.ToLocalJniHandle (list);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (dut_part_no);
				__args [1] = new JniArgumentValue (native_dut_mcu_version);
				__args [2] = new JniArgumentValue (native_list);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_dut_mcu_version);
				JNIEnv.DeleteLocalRef (native_list);
				GC.KeepAlive (list);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ReadImageFile']/method[@name='checkImageVersionMatch' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.util.List&lt;com.velrovio.ota.enum_struct.ImageInfo&gt;']]"
		[Register ("checkImageVersionMatch", "(ILjava/util/List;)V", "")]
		public static unsafe void CheckImageVersionMatch (int chip_id, global::System.Collections.Generic.IList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo>? list)
		{
			// Static overload, called on the Java class rather than an instance. Its connector in
			// Register is empty, so it cannot be overridden from .NET. The signature
			// (ILjava/util/List;)V takes chip_id and then the list.
			IntPtr native_list = JavaList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo>.ToLocalJniHandle (list);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (chip_id);
				__args [1] = new JniArgumentValue (native_list);
				_members.StaticMethods.InvokeVoidMethod ("checkImageVersionMatch.(ILjava/util/List;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_list);
				GC.KeepAlive (list);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ReadImageFile']/method[@name='checkImageVersionMatch' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.List&lt;com.velrovio.ota.enum_struct.ImageInfo&gt;']]"
		[Register ("checkImageVersionMatch", "(Ljava/lang/String;Ljava/util/List;)V", "")]
		public static unsafe void CheckImageVersionMatch (string? dut_mcu_version, global::System.Collections.Generic.IList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo>? list)
		{
			// Static overload taking the version string and then the list, matching
			// (Ljava/lang/String;Ljava/util/List;)V. Both temporary references are freed in
			// finally.
			IntPtr native_dut_mcu_version = JNIEnv.NewString (dut_mcu_version);
			IntPtr native_list = JavaList<global::Com.Velrovio.Ota.Enum_struct.ImageInfo>.ToLocalJniHandle (list);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_dut_mcu_version);
				__args [1] = new JniArgumentValue (native_list);
				_members.StaticMethods.InvokeVoidMethod ("checkImageVersionMatch.(Ljava/lang/String;Ljava/util/List;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_dut_mcu_version);
				JNIEnv.DeleteLocalRef (native_list);
				GC.KeepAlive (list);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ReadImageFile']/method[@name='fillImageInfo' and count(parameter)=2 and parameter[1][@type='com.velrovio.ota.enum_struct.ImageInfo'] and parameter[2][@type='java.util.List&lt;com.velrovio.ota.enum_struct.Fs_code_image_header_t&gt;']]"
		[Register ("fillImageInfo", "(Lcom/velrovio/ota/enum_struct/ImageInfo;Ljava/util/List;)V", "")]
		public static unsafe void FillImageInfo (global::Com.Velrovio.Ota.Enum_struct.ImageInfo? ii, global::System.Collections.Generic.IList<global::Com.Velrovio.Ota.Enum_struct.Fs_code_image_header_t>? list_h)
		{
			// Static call with no return value. ii is passed through its existing Java handle, and
			// a null ii becomes a Java null. list_h is marshalled to a new local reference, so
			// only list_h's reference is deleted afterwards. KeepAlive on both arguments stops
			// their wrappers being collected during the call.
			IntPtr native_list_h = JavaList<global::Com.Velrovio.Ota.Enum_struct.Fs_code_image_header_t>.ToLocalJniHandle (list_h);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((ii == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ii).Handle);
				__args [1] = new JniArgumentValue (native_list_h);
				_members.StaticMethods.InvokeVoidMethod ("fillImageInfo.(Lcom/velrovio/ota/enum_struct/ImageInfo;Ljava/util/List;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_list_h);
				GC.KeepAlive (ii);
				GC.KeepAlive (list_h);
			}
		}

		/// <summary>
		/// Connector for GetCustomerVersion; it builds and caches the callback delegate on first
		/// use.
		/// </summary>
		static Delegate GetGetCustomerVersion_Lcom_velrovio_ota_enum_struct_FileSystemTable_ImageName_Handler ()
		{
			if (cb_getCustomerVersion_Lcom_velrovio_ota_enum_struct_FileSystemTable_ImageName_ == null)
				cb_getCustomerVersion_Lcom_velrovio_ota_enum_struct_FileSystemTable_ImageName_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetCustomerVersion_Lcom_velrovio_ota_enum_struct_FileSystemTable_ImageName_);
			return cb_getCustomerVersion_Lcom_velrovio_ota_enum_struct_FileSystemTable_ImageName_;
		}

		static IntPtr n_GetCustomerVersion_Lcom_velrovio_ota_enum_struct_FileSystemTable_ImageName_ (IntPtr jnienv, IntPtr native__this, IntPtr native_imgn)
		{
			global::Com.Velrovio.Ota.ReadImageFile __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.ReadImageFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Looks up the managed ImageName peer for the argument. The override's string result
			// is returned to Java as a new Java string local reference.
			global::Com.Velrovio.Ota.Enum_struct.FileSystemTable.ImageName? imgn = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Enum_struct.FileSystemTable.ImageName> (native_imgn, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.GetCustomerVersion (imgn));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ReadImageFile']/method[@name='getCustomerVersion' and count(parameter)=1 and parameter[1][@type='com.velrovio.ota.enum_struct.FileSystemTable.ImageName']]"
		[Register ("getCustomerVersion", "(Lcom/velrovio/ota/enum_struct/FileSystemTable$ImageName;)Ljava/lang/String;", "GetGetCustomerVersion_Lcom_velrovio_ota_enum_struct_FileSystemTable_ImageName_Handler")]
		public virtual unsafe string? GetCustomerVersion (global::Com.Velrovio.Ota.Enum_struct.FileSystemTable.ImageName? imgn)
		{
			const string __id = "getCustomerVersion.(Lcom/velrovio/ota/enum_struct/FileSystemTable$ImageName;)Ljava/lang/String;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null imgn is sent as a Java null.
				__args [0] = new JniArgumentValue ((imgn == null) ? IntPtr.Zero : ((global::Java.Lang.Object) imgn).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetString converts the returned java.lang.String and releases its local
				// reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (imgn);
			}
		}

		/// <summary>
		/// Connector for GetImageInfo; same lazy caching pattern as the other handlers.
		/// </summary>
		static Delegate GetGetImageInfo_Lcom_velrovio_ota_enum_struct_FileSystemTable_ImageName_Handler ()
		{
			if (cb_getImageInfo_Lcom_velrovio_ota_enum_struct_FileSystemTable_ImageName_ == null)
				cb_getImageInfo_Lcom_velrovio_ota_enum_struct_FileSystemTable_ImageName_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetImageInfo_Lcom_velrovio_ota_enum_struct_FileSystemTable_ImageName_);
			return cb_getImageInfo_Lcom_velrovio_ota_enum_struct_FileSystemTable_ImageName_;
		}

		static IntPtr n_GetImageInfo_Lcom_velrovio_ota_enum_struct_FileSystemTable_ImageName_ (IntPtr jnienv, IntPtr native__this, IntPtr native_imgn)
		{
			global::Com.Velrovio.Ota.ReadImageFile __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.ReadImageFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Velrovio.Ota.Enum_struct.FileSystemTable.ImageName? imgn = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Enum_struct.FileSystemTable.ImageName> (native_imgn, JniHandleOwnership.DoNotTransfer)!;
			// Returns a local reference to the ImageInfo that the managed override produced, which
			// Java uses as the method result.
			return JNIEnv.ToLocalJniHandle (__this.GetImageInfo (imgn));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ReadImageFile']/method[@name='getImageInfo' and count(parameter)=1 and parameter[1][@type='com.velrovio.ota.enum_struct.FileSystemTable.ImageName']]"
		[Register ("getImageInfo", "(Lcom/velrovio/ota/enum_struct/FileSystemTable$ImageName;)Lcom/velrovio/ota/enum_struct/ImageInfo;", "GetGetImageInfo_Lcom_velrovio_ota_enum_struct_FileSystemTable_ImageName_Handler")]
		public virtual unsafe global::Com.Velrovio.Ota.Enum_struct.ImageInfo? GetImageInfo (global::Com.Velrovio.Ota.Enum_struct.FileSystemTable.ImageName? imgn)
		{
			const string __id = "getImageInfo.(Lcom/velrovio/ota/enum_struct/FileSystemTable$ImageName;)Lcom/velrovio/ota/enum_struct/ImageInfo;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((imgn == null) ? IntPtr.Zero : ((global::Java.Lang.Object) imgn).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetObject takes over the returned local reference. It yields the managed
				// ImageInfo wrapper, or null if Java returned null.
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Enum_struct.ImageInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (imgn);
			}
		}

		/// <summary>
		/// Connector for Read; it creates the n_Read_arrayB delegate once and reuses it afterwards.
		/// </summary>
		static Delegate GetRead_arrayBHandler ()
		{
			if (cb_read_arrayB == null)
				cb_read_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Read_arrayB);
			return cb_read_arrayB;
		}

		static void n_Read_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_buf)
		{
			global::Com.Velrovio.Ota.ReadImageFile __this = global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.ReadImageFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies Java's byte[] into a managed array and lets the override fill or change it.
			// The managed bytes are then written back into the same Java array, so the Java caller
			// sees the result. A null array skips the copy-back.
			byte[] buf = (byte[]) JNIEnv.GetArray (native_buf, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.Read (buf);
			if (buf != null)
				JNIEnv.CopyArray (buf, native_buf);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ReadImageFile']/method[@name='read' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("read", "([B)V", "GetRead_arrayBHandler")]
		public virtual unsafe void Read (byte[] buf)
		{
			const string __id = "read.([B)V";
			// buf works as an in/out buffer: its bytes are copied into a new Java array, Java's
			// read fills that array, and the finally block copies it back into buf. For example, a
			// 16-byte buf becomes a 16-element Java array, and all 16 bytes return to buf after
			// the call. A null buf skips both the copy-back and the delete.
			IntPtr native_buf = JNIEnv.NewArray (buf);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_buf);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (buf != null) {
					JNIEnv.CopyArray (native_buf, buf);
					JNIEnv.DeleteLocalRef (native_buf);
				}
				global::System.GC.KeepAlive (buf);
			}
		}

		/// <summary>
		/// Binding table for the Java class com/velrovio/ota/ReadImageFile and this managed type.
		/// Every field and method access in this class resolves its name.signature key through it.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/velrovio/ota/ReadImageFile", typeof (ReadImageFile));
	}
}
