/*
 * Makes three Java classes usable from C#: an image header record, a container of tagged optional
 * data, and a record of four signed-byte readings. None of the wrappers keeps C# data of its own.
 * Property reads and writes go straight to fields of the Java object, looked up through each
 * class's static _members table. Method calls go to the Java method with the matching JNI
 * signature. For each virtual method, a cached delegate and an n_ callback let Java call into a C#
 * override. Strings and arrays are copied across the boundary, and temporary local references are
 * released in finally blocks.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Velrovio.Ota.Enum_struct {
	/// <java-name>
	/// com/velrovio/ota/enum_struct/img_header_data_t
	/// </java-name>
	[global::Android.Runtime.Register ("com/velrovio/ota/enum_struct/img_header_data_t", DoNotGenerateAcw=true)]
	public class Img_header_data_t : global::Java.Lang.Object {
		/// <summary>
		/// Callback delegate cache for this class. Each field stays null until its Get...Handler
		/// method, named in a method's Register attribute, is asked for it. After that the same
		/// delegate is reused.
		/// </summary>
		static Delegate? cb_ToVersionString;
		static Delegate? cb_get_code_header;
		static Delegate? cb_get_format_version;
		static Delegate? cb_get_image_signature;
		static Delegate? cb_header_length;
		static Delegate? cb_isImageDataOK_Lcom_velrovio_ota_enum_struct_FileSystemTable_FileElement_;
		static Delegate? cb_toBytes;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='img_header_data_t']/field[@name='crc16']"
		[global::Android.Runtime.Register ("crc16")]
		public short Crc16 {
			get {
				// The id is the Java field name plus its JNI type code, here S for a 16-bit short.
				// Both parts must match the Java field exactly, or the lookup cannot resolve it.
				return _members.InstanceFields.GetInt16Value ("crc16.S", this);
			}
			set {
				// Writes the Java field directly. This wrapper applies no range or consistency
				// check.
				_members.InstanceFields.SetValue ("crc16.S", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='img_header_data_t']/field[@name='format_version']"
		[global::Android.Runtime.Register ("format_version")]
		public short FormatVersion {
			get {
				// Reads the Java field format_version directly. It does not call the Java method
				// get_format_version, which Get_format_version wraps below.
				return _members.InstanceFields.GetInt16Value ("format_version.S", this);
			}
			set {
				_members.InstanceFields.SetValue ("format_version.S", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='img_header_data_t']/field[@name='HeaderLength']"
		[global::Android.Runtime.Register ("HeaderLength")]
		public int HeaderLength {
			get {
				return _members.InstanceFields.GetInt32Value ("HeaderLength.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("HeaderLength.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='img_header_data_t']/field[@name='image_length']"
		[global::Android.Runtime.Register ("image_length")]
		public int ImageLength {
			get {
				// Direct read of the int field image_length, with no conversion beyond JNI's
				// int-to-int mapping.
				return _members.InstanceFields.GetInt32Value ("image_length.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("image_length.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='img_header_data_t']/field[@name='image_signature']"
		[global::Android.Runtime.Register ("image_signature")]
		public short ImageSignature {
			get {
				// Reads the short field image_signature directly, separately from the Java method
				// get_image_signature.
				return _members.InstanceFields.GetInt16Value ("image_signature.S", this);
			}
			set {
				_members.InstanceFields.SetValue ("image_signature.S", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='img_header_data_t']/field[@name='image_version']"
		[global::Android.Runtime.Register ("image_version")]
		public unsafe global::System.Collections.Generic.IList<byte> ImageVersion {
			get {
				// [B is the JNI code for a byte array, so the field holds a Java byte[] reference.
				const string __id = "image_version.[B";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// The JavaArray wrapper takes ownership of the local reference returned by the
				// field read (TransferLocalRef). This getter therefore does not delete it.
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "image_version.[B";
				// ToLocalJniHandle builds a new Java array from the list. Once the field refers to
				// that array, the local reference is no longer needed, so the finally block
				// deletes it. The array stays reachable through the field.
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);			try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='img_header_data_t']/field[@name='signature']"
		[global::Android.Runtime.Register ("signature")]
		public int Signature {
			get {
				return _members.InstanceFields.GetInt32Value ("signature.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("signature.I", this, value);
			}
		}

		/// <summary>
		/// Handle of the Java class that _members resolved for this binding, exposed to other code
		/// in the assembly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2072:Target parameter argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "<Pending>")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returning this class's member table lets the Java.Lang.Object base resolve fields
			// and methods against img_header_data_t.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Reports the Java class of this binding to the base-class machinery, using the same
			// handle as class_ref.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Reports the C# type that _members was created for, as the counterpart of
			// ThresholdClass.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The transfer value says whether this wrapper
		/// takes over the given reference, and no new Java object is created.
		/// </summary>
		protected Img_header_data_t (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='img_header_data_t']/constructor[@name='img_header_data_t' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Img_header_data_t () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached, construction stops here so that a second Java
			// object is not created for the same instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The Java object is created for this.GetType(), so a C# subclass gets its own
				// peer class. SetHandle attaches the new object and takes ownership of its local
				// reference. FinishCreateInstance then runs the Java no-argument constructor.
				// These three calls must stay in this order so the handle is in place before the
				// Java constructor can reach C# overrides.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Returns the delegate Java uses when ToVersionString is overridden in C#. It is created
		/// once from n_ToVersionString by JNINativeWrapper.CreateDelegate, which handles exceptions
		/// at the JNI boundary.
		/// </summary>
		static Delegate GetToVersionStringHandler ()
		{
			if (cb_ToVersionString == null)
				cb_ToVersionString = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToVersionString);
			return cb_ToVersionString;
		}

		/// <summary>
		/// Entry point from Java. It finds the C# instance for the Java this without taking over
		/// the reference, calls the virtual ToVersionString, and returns its result as a new Java
		/// string.
		/// </summary>
		static IntPtr n_ToVersionString (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Enum_struct.Img_header_data_t> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ToVersionString ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='img_header_data_t']/method[@name='ToVersionString' and count(parameter)=0]"
		[global::Android.Runtime.Register ("ToVersionString", "()Ljava/lang/String;", "GetToVersionStringHandler")]
		public virtual unsafe string ToVersionString ()
		{
			// The method id is the Java name followed by its JNI signature: no arguments,
			// returning java.lang.String.
			const string __id = "ToVersionString.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Converts the returned Java string to a .NET string and releases the local
				// reference the call produced.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		/// <summary>
		/// Same lazy pattern as the other handler getters: the delegate for n_Get_code_header is
		/// built on first request and then cached.
		/// </summary>
		static Delegate GetGet_code_headerHandler ()
		{
			if (cb_get_code_header == null)
				cb_get_code_header = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Get_code_header);
			return cb_get_code_header;
		}

		static IntPtr n_Get_code_header (IntPtr jnienv, IntPtr native__this)
		{
			// The C# result is turned into a local JNI reference, which is what Java receives from
			// this overridden method.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Enum_struct.Img_header_data_t> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Get_code_header ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='img_header_data_t']/method[@name='get_code_header' and count(parameter)=0]"
		[global::Android.Runtime.Register ("get_code_header", "()Lcom/velrovio/ota/enum_struct/fs_code_image_header_t;", "GetGet_code_headerHandler")]
		public virtual unsafe global::Com.Velrovio.Ota.Enum_struct.Fs_code_image_header_t? Get_code_header ()
		{
			// The JNI signature returns an fs_code_image_header_t object from the same package.
			const string __id = "get_code_header.()Lcom/velrovio/ota/enum_struct/fs_code_image_header_t;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetObject takes over the local reference and returns the C# wrapper for the
				// returned Java object. The result type is nullable because Java may return null.
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Enum_struct.Fs_code_image_header_t> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate GetGet_format_versionHandler ()
		{
			if (cb_get_format_version == null)
				cb_get_format_version = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_S) n_Get_format_version);
			return cb_get_format_version;
		}

		/// <summary>
		/// A short return value crosses JNI as a primitive, so unlike the object returns nothing is
		/// wrapped or released.
		/// </summary>
		static short n_Get_format_version (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Enum_struct.Img_header_data_t> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Get_format_version ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='img_header_data_t']/method[@name='get_format_version' and count(parameter)=0]"
		[global::Android.Runtime.Register ("get_format_version", "()S", "GetGet_format_versionHandler")]
		public virtual unsafe short Get_format_version ()
		{
			// ()S is the signature of a no-argument method returning a short.
			const string __id = "get_format_version.()S";
			try {
				// Calls the Java get_format_version method. This is a separate path from reading
				// the format_version field through FormatVersion.
				return _members.InstanceMethods.InvokeVirtualInt16Method (__id, this, null);
			} finally {
			}
		}

		static Delegate GetGet_image_signatureHandler ()
		{
			if (cb_get_image_signature == null)
				cb_get_image_signature = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_S) n_Get_image_signature);
			return cb_get_image_signature;
		}

		/// <summary>
		/// Same callback shape as n_Get_format_version: look up the C# instance, then return its
		/// short result unchanged.
		/// </summary>
		static short n_Get_image_signature (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Enum_struct.Img_header_data_t> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Get_image_signature ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='img_header_data_t']/method[@name='get_image_signature' and count(parameter)=0]"
		[global::Android.Runtime.Register ("get_image_signature", "()S", "GetGet_image_signatureHandler")]
		public virtual unsafe short Get_image_signature ()
		{
			const string __id = "get_image_signature.()S";
			try {
				// Calls the Java method get_image_signature rather than reading the
				// image_signature field behind ImageSignature.
				return _members.InstanceMethods.InvokeVirtualInt16Method (__id, this, null);
			} finally {
			}
		}

		static Delegate GetHeader_lengthHandler ()
		{
			if (cb_header_length == null)
				cb_header_length = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_Header_length);
			return cb_header_length;
		}

		/// <summary>
		/// Java callback for a C# override of Header_length. The int result is passed back
		/// unchanged.
		/// </summary>
		static int n_Header_length (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Enum_struct.Img_header_data_t> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Header_length ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='img_header_data_t']/method[@name='header_length' and count(parameter)=0]"
		[global::Android.Runtime.Register ("header_length", "()I", "GetHeader_lengthHandler")]
		public virtual unsafe int Header_length ()
		{
			const string __id = "header_length.()I";
			try {
				// Calls the Java method header_length(), a separate member from the HeaderLength
				// field read by the property above.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Handler getter for the one-argument isImageDataOK. The long name encodes the parameter
		/// type so it stays unique among overloads.
		/// </summary>
		static Delegate GetIsImageDataOK_Lcom_velrovio_ota_enum_struct_FileSystemTable_FileElement_Handler ()
		{
			if (cb_isImageDataOK_Lcom_velrovio_ota_enum_struct_FileSystemTable_FileElement_ == null)
				cb_isImageDataOK_Lcom_velrovio_ota_enum_struct_FileSystemTable_FileElement_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsImageDataOK_Lcom_velrovio_ota_enum_struct_FileSystemTable_FileElement_);
			return cb_isImageDataOK_Lcom_velrovio_ota_enum_struct_FileSystemTable_FileElement_;
		}

		static bool n_IsImageDataOK_Lcom_velrovio_ota_enum_struct_FileSystemTable_FileElement_ (IntPtr jnienv, IntPtr native__this, IntPtr native_fd)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Enum_struct.Img_header_data_t> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The argument is wrapped with DoNotTransfer because the Java caller still owns that
			// reference. Its one-argument GetObject overload takes no JNI environment pointer.
			var fd = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Enum_struct.FileSystemTable.FileElement> (native_fd, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsImageDataOK (fd);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='img_header_data_t']/method[@name='isImageDataOK' and count(parameter)=1 and parameter[1][@type='com.velrovio.ota.enum_struct.FileSystemTable.FileElement']]"
		[global::Android.Runtime.Register ("isImageDataOK", "(Lcom/velrovio/ota/enum_struct/FileSystemTable$FileElement;)Z", "GetIsImageDataOK_Lcom_velrovio_ota_enum_struct_FileSystemTable_FileElement_Handler")]
		public virtual unsafe bool IsImageDataOK (global::Com.Velrovio.Ota.Enum_struct.FileSystemTable.FileElement? fd)
		{
			const string __id = "isImageDataOK.(Lcom/velrovio/ota/enum_struct/FileSystemTable$FileElement;)Z";
			try {
				// One JNI argument slot is allocated on the stack. It lives only for this call,
				// which is why the method is marked unsafe.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null fd is passed to Java as a null reference. Otherwise the handle of its
				// Java object is passed.
				__args [0] = new JniArgumentValue ((fd == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fd).Handle);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				// Keeps fd's C# wrapper alive until the Java call has returned, so its handle
				// cannot be released by collection in the middle of the call.
				global::System.GC.KeepAlive (fd);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='img_header_data_t']/method[@name='read' and count(parameter)=1 and parameter[1][@type='com.velrovio.ota.util.AWDataReader']]"
		[global::Android.Runtime.Register ("read", "(Lcom/velrovio/ota/util/AWDataReader;)Lcom/velrovio/ota/enum_struct/img_header_data_t;", "")]
		public static unsafe global::Com.Velrovio.Ota.Enum_struct.Img_header_data_t? Read (global::Com.Velrovio.Ota.Util.AWDataReader? dr)
		{
			// Read is static, so its Register attribute names no handler and C# code cannot
			// override it from Java.
			const string __id = "read.(Lcom/velrovio/ota/util/AWDataReader;)Lcom/velrovio/ota/enum_struct/img_header_data_t;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null dr reaches the Java read method as a null reference. Any handling of that
				// case is up to the Java side.
				__args [0] = new JniArgumentValue ((dr == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dr).Handle);
				// Invokes the static Java method on the class itself, with no instance reference.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Enum_struct.Img_header_data_t> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps dr reachable until the static call has returned, for the same reason as in
				// IsImageDataOK.
				global::System.GC.KeepAlive (dr);
			}
		}

		static Delegate GetToBytesHandler ()
		{
			// Caches the delegate wrapping n_ToBytes. The JNI marshal type _JniMarshal_PP_L marks
			// a callback that returns an object reference.
			if (cb_toBytes == null)
				cb_toBytes = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToBytes);
			return cb_toBytes;
		}

		static IntPtr n_ToBytes (IntPtr jnienv, IntPtr native__this)
		{
			// NewArray copies the C# byte[] returned by the override into a new Java array, which
			// is handed back to the Java caller.
			return JNIEnv.NewArray (global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Enum_struct.Img_header_data_t> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ToBytes ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='img_header_data_t']/method[@name='toBytes' and count(parameter)=0]"
		[global::Android.Runtime.Register ("toBytes", "()[B", "GetToBytesHandler")]
		public virtual unsafe byte[] ToBytes ()
		{
			const string __id = "toBytes.()[B";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetArray copies the Java array into a new C# byte[] and releases the local
				// reference. Changes to the returned array therefore do not reach the Java object.
				return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

		/// <summary>
		/// Class-wide table keyed by the JNI class name. Every field and method id string in this
		/// class is resolved through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/velrovio/ota/enum_struct/img_header_data_t", typeof (Img_header_data_t));
	}
}

namespace Com.Velrovio.Ota.Enum_struct {
	/// <java-name>
	/// com/velrovio/ota/enum_struct/OptionalInformation
	/// </java-name>
	[global::Android.Runtime.Register ("com/velrovio/ota/enum_struct/OptionalInformation", DoNotGenerateAcw=true)]
	public class OptionalInformation : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='OptionalInformation']/field[@name='ID_01_commit_tag_type']"
		[global::Android.Runtime.Register ("ID_01_commit_tag_type")]
		public const sbyte ID01CommitTagType = (sbyte) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='OptionalInformation']/field[@name='ID_02_commit_date_type']"
		[global::Android.Runtime.Register ("ID_02_commit_date_type")]
		public const sbyte ID02CommitDateType = (sbyte) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='OptionalInformation']/field[@name='ID_03_commit_short_type']"
		[global::Android.Runtime.Register ("ID_03_commit_short_type")]
		public const sbyte ID03CommitShortType = (sbyte) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='OptionalInformation']/field[@name='ID_04_commit_version_type']"
		[global::Android.Runtime.Register ("ID_04_commit_version_type")]
		public const sbyte ID04CommitVersionType = (sbyte) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='OptionalInformation']/field[@name='ID_05_sdk_name_type']"
		[global::Android.Runtime.Register ("ID_05_sdk_name_type")]
		public const sbyte ID05SdkNameType = (sbyte) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='OptionalInformation']/field[@name='ID_06_sdk_version_type']"
		[global::Android.Runtime.Register ("ID_06_sdk_version_type")]
		public const sbyte ID06SdkVersionType = (sbyte) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='OptionalInformation']/field[@name='ID_07_customer_version_type']"
		[global::Android.Runtime.Register ("ID_07_customer_version_type")]
		public const sbyte ID07CustomerVersionType = (sbyte) 7;
		/// <summary>
		/// The ID constants above are C# consts, so callers compile their values (1 through 7) into
		/// their own code and never read them from Java at run time. Each delegate field below
		/// caches the handler for one overridable Java method.
		/// </summary>
		static Delegate? cb_getCustomerVersion;
		static Delegate? cb_setCustomerVersion_I;
		static Delegate? cb_addData_BarrayB;
		static Delegate? cb_fetch_optional_data_Lcom_velrovio_ota_util_AWDataReader_;
		static Delegate? cb_toBytes_I;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='OptionalInformation']/field[@name='display_text']"
		[global::Android.Runtime.Register ("display_text")]
		public unsafe string? DisplayText {
			get {
				// The field type is written in JNI form: Ljava/lang/String; for a Java String
				// reference.
				const string __id = "display_text.Ljava/lang/String;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// Converts the Java string to .NET and releases the local reference. The property
				// is nullable because the Java field may hold null.
				return global::Android.Runtime.JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "display_text.Ljava/lang/String;";
				// A new Java string is created from value, stored in the field, and its local
				// reference is deleted in finally once the field holds the string.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);			try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same as class_ref in Img_header_data_t, but for the OptionalInformation Java class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2072:Target parameter argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "<Pending>")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Exposes this class's _members table to the Java.Lang.Object base.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Reports the Java class handle that _members resolved for OptionalInformation.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Reports the C# type that _members was created for.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, without running any Java constructor.
		/// </summary>
		protected OptionalInformation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='OptionalInformation']/constructor[@name='OptionalInformation' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe OptionalInformation () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Java object is already attached, so the no-argument Java constructor is not run
			// again.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// As in the other constructors, creation uses the runtime type so that subclasses
				// get their own Java peer.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='OptionalInformation']/constructor[@name='OptionalInformation' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register (".ctor", "([B)V", "")]
		public unsafe OptionalInformation (byte[] buf) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached, the byte[] constructor returns before copying
			// buf at all.
			if (Handle != IntPtr.Zero)
				return;

			// Copies buf into a new Java byte array, because a C# array cannot be passed to Java
			// directly.
			IntPtr native_buf = global::Android.Runtime.JNIEnv.NewArray (buf);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_buf);
				// The same argument block goes to both calls, so the ([B)V constructor receives
				// the array whichever creation path the runtime uses.
				var __o = _members.InstanceMethods.StartCreateInstance ("([B)V", ((object) this).GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("([B)V", this, __args);
			} finally {
			// After the constructor, the Java array is copied back into buf so that any change
			// Java made to it is visible to the caller. The local reference is then deleted. For a
			// null buf both steps are skipped.
			if (buf != null) {
						global::Android.Runtime.JNIEnv.CopyArray (native_buf, buf);
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_buf);
					}
				// Keeps buf reachable until the copy-back has finished.
				global::System.GC.KeepAlive (buf);
			}
		}

		static Delegate GetGetCustomerVersionHandler ()
		{
			if (cb_getCustomerVersion == null)
				cb_getCustomerVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCustomerVersion);
			return cb_getCustomerVersion;
		}

		/// <summary>
		/// Java callback for the getter of a C# override of CustomerVersion. It reads the property
		/// and returns the int unchanged.
		/// </summary>
		static int n_GetCustomerVersion (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Enum_struct.OptionalInformation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.CustomerVersion;
		}

		static Delegate GetSetCustomerVersion_IHandler ()
		{
			if (cb_setCustomerVersion_I == null)
				cb_setCustomerVersion_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetCustomerVersion_I);
			return cb_setCustomerVersion_I;
		}

		/// <summary>
		/// Java callback for the setter. The int from Java is assigned to the C# property, so a C#
		/// override of the setter runs.
		/// </summary>
		static void n_SetCustomerVersion_I (IntPtr jnienv, IntPtr native__this, int data)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Enum_struct.OptionalInformation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CustomerVersion = data;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='OptionalInformation']/method[@name='getCustomerVersion' and count(parameter)=0]"
		public virtual unsafe int CustomerVersion {
			// The Java getCustomerVersion/setCustomerVersion pair is bound as one C# property.
			// Each accessor has its own Register attribute and handler.
			[global::Android.Runtime.Register ("getCustomerVersion", "()I", "GetGetCustomerVersionHandler")]
			get {
				const string __id = "getCustomerVersion.()I";
				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
			// The setter calls the Java setter method rather than writing a field, so any logic in
			// Java's setCustomerVersion applies.
			[global::Android.Runtime.Register ("setCustomerVersion", "(I)V", "GetSetCustomerVersion_IHandler")]
			set {
				const string __id = "setCustomerVersion.(I)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The int is passed as a single JNI argument with the same width, so no
					// conversion is involved.
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		static Delegate GetAddData_BarrayBHandler ()
		{
			if (cb_addData_BarrayB == null)
				cb_addData_BarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPBL_V) n_AddData_BarrayB);
			return cb_addData_BarrayB;
		}

		/// <summary>
		/// The id arrives as a Java byte, which is signed, so it maps to sbyte. The constants above
		/// fit in that range.
		/// </summary>
		static void n_AddData_BarrayB (IntPtr jnienv, IntPtr native__this, sbyte id, IntPtr native_data)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Enum_struct.OptionalInformation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the caller's Java array into a C# array without taking over the reference, so
			// the Java caller keeps ownership of native_data.
			var data = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.AddData (id, data);
			// After the override runs, its changes to data are copied back into the Java array so
			// the Java caller sees them.
			if (data != null)
				global::Android.Runtime.JNIEnv.CopyArray (data, native_data);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='OptionalInformation']/method[@name='addData' and count(parameter)=2 and parameter[1][@type='byte'] and parameter[2][@type='byte[]']]"
		[global::Android.Runtime.Register ("addData", "(B[B)V", "GetAddData_BarrayBHandler")]
		public virtual unsafe void AddData (sbyte id, byte[] data)
		{
			const string __id = "addData.(B[B)V";
			// The array makes a round trip: it is copied into Java, addData runs, then the Java
			// array is copied back into data. For example, if data is {1,2,3} and the Java method
			// sets element 0 to 9, the caller's array becomes {9,2,3}.
			IntPtr native_data = global::Android.Runtime.JNIEnv.NewArray (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (id);
				__args [1] = new JniArgumentValue (native_data);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// When data is null the copy-back and delete are skipped, matching the guard in
				// the byte[] constructor.
				if (data != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_data, data);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_data);
				}
				global::System.GC.KeepAlive (data);
			}
		}

		static Delegate GetFetch_optional_data_Lcom_velrovio_ota_util_AWDataReader_Handler ()
		{
			// Caches the delegate for the fetch_optional_data callback. The marshal type
			// _JniMarshal_PPL_V takes one object argument and returns nothing.
			if (cb_fetch_optional_data_Lcom_velrovio_ota_util_AWDataReader_ == null)
				cb_fetch_optional_data_Lcom_velrovio_ota_util_AWDataReader_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Fetch_optional_data_Lcom_velrovio_ota_util_AWDataReader_);
			return cb_fetch_optional_data_Lcom_velrovio_ota_util_AWDataReader_;
		}

		static void n_Fetch_optional_data_Lcom_velrovio_ota_util_AWDataReader_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ar)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Enum_struct.OptionalInformation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The reader argument is wrapped with DoNotTransfer because the Java caller keeps its
			// reference.
			var ar = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Util.AWDataReader> (native_ar, JniHandleOwnership.DoNotTransfer)!;
			__this.Fetch_optional_data (ar);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='OptionalInformation']/method[@name='fetch_optional_data' and count(parameter)=1 and parameter[1][@type='com.velrovio.ota.util.AWDataReader']]"
		[global::Android.Runtime.Register ("fetch_optional_data", "(Lcom/velrovio/ota/util/AWDataReader;)V", "GetFetch_optional_data_Lcom_velrovio_ota_util_AWDataReader_Handler")]
		public virtual unsafe void Fetch_optional_data (global::Com.Velrovio.Ota.Util.AWDataReader? ar)
		{
			const string __id = "fetch_optional_data.(Lcom/velrovio/ota/util/AWDataReader;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the reader's Java handle, or a null reference when ar is null. The
				// reading itself happens in the Java method.
				__args [0] = new JniArgumentValue ((ar == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ar).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps ar's wrapper reachable until the Java method returns.
				global::System.GC.KeepAlive (ar);
			}
		}

		static Delegate GetToBytes_IHandler ()
		{
			// Caches the delegate for the toBytes(int) overload. This handler is distinct from
			// Img_header_data_t's no-argument toBytes.
			if (cb_toBytes_I == null)
				cb_toBytes_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_ToBytes_I);
			return cb_toBytes_I;
		}

		static IntPtr n_ToBytes_I (IntPtr jnienv, IntPtr native__this, int total_len)
		{
			// Passes total_len unchanged to the C# override and copies its byte[] result into a
			// new Java array for the caller.
			return JNIEnv.NewArray (global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Enum_struct.OptionalInformation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ToBytes (total_len));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='OptionalInformation']/method[@name='toBytes' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("toBytes", "(I)[B", "GetToBytes_IHandler")]
		public virtual unsafe byte[] ToBytes (int total_len)
		{
			const string __id = "toBytes.(I)[B";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// total_len is sent to Java as a plain int. Any meaning or check on its value
				// belongs to the Java method.
				__args [0] = new JniArgumentValue (total_len);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Copies the returned Java array into a new C# byte[]. Later edits to that copy do
				// not affect Java.
				return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

		/// <summary>
		/// Member table for OptionalInformation. All id strings above are resolved against this JNI
		/// class name.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/velrovio/ota/enum_struct/OptionalInformation", typeof (OptionalInformation));
	}
}

namespace Com.Velrovio.Ota.Enum_struct {
	/// <java-name>
	/// com/velrovio/ota/enum_struct/RSSI
	/// </java-name>
	[global::Android.Runtime.Register ("com/velrovio/ota/enum_struct/RSSI", DoNotGenerateAcw=true)]
	public class RSSI : global::Java.Lang.Object {
		/// <summary>
		/// Caches the handler for isEmpty, the only overridable Java method bound in this class.
		/// </summary>
		static Delegate? cb_isEmpty;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='RSSI']/field[@name='Left_AP_RSSI']"
		[global::Android.Runtime.Register ("Left_AP_RSSI")]
		public sbyte LeftAPRSSI {
			get {
				// B is the JNI code for a Java byte, which is signed, so each reading is an sbyte
				// from -128 to 127.
				return _members.InstanceFields.GetSByteValue ("Left_AP_RSSI.B", this);
			}
			set {
				// Writes the Java field directly. The same pattern applies to the other three
				// readings.
				_members.InstanceFields.SetValue ("Left_AP_RSSI.B", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='RSSI']/field[@name='Left_PTP_RSSI']"
		[global::Android.Runtime.Register ("Left_PTP_RSSI")]
		public sbyte LeftPTPRSSI {
			get {
				// Reads Left_PTP_RSSI, a separate Java field from Left_AP_RSSI, with the same
				// sbyte range.
				return _members.InstanceFields.GetSByteValue ("Left_PTP_RSSI.B", this);
			}
			set {
				_members.InstanceFields.SetValue ("Left_PTP_RSSI.B", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='RSSI']/field[@name='Right_AP_RSSI']"
		[global::Android.Runtime.Register ("Right_AP_RSSI")]
		public sbyte RightAPRSSI {
			get {
				// Reads Right_AP_RSSI, the right-side counterpart of the left-side field above.
				return _members.InstanceFields.GetSByteValue ("Right_AP_RSSI.B", this);
			}
			set {
				_members.InstanceFields.SetValue ("Right_AP_RSSI.B", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='RSSI']/field[@name='Right_PTP_RSSI']"
		[global::Android.Runtime.Register ("Right_PTP_RSSI")]
		public sbyte RightPTPRSSI {
			get {
				// Reads Right_PTP_RSSI, the last of the four signed-byte fields.
				return _members.InstanceFields.GetSByteValue ("Right_PTP_RSSI.B", this);
			}
			set {
				_members.InstanceFields.SetValue ("Right_PTP_RSSI.B", this, value);
			}
		}

		internal static IntPtr class_ref {
			get {
				// JNI class handle for RSSI, taken from this class's member table.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2072:Target parameter argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "<Pending>")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Lets the base class resolve fields and methods against the RSSI Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Reports the RSSI Java class handle to the base-class machinery.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Reports the C# type that _members was created for.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java RSSI object that already exists, without creating a new one.
		/// </summary>
		protected RSSI (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='RSSI']/constructor[@name='RSSI' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe RSSI () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached, no second RSSI object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creates the Java object for the runtime type, attaches it, then runs the
				// no-argument constructor, in the same order as the other bindings.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		static Delegate GetIsEmptyHandler ()
		{
			// Creates the isEmpty callback delegate once and reuses it.
			if (cb_isEmpty == null)
				cb_isEmpty = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsEmpty);
			return cb_isEmpty;
		}

		static bool n_IsEmpty (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the C# instance for the Java this and returns its IsEmpty value. This lets a
			// C# override answer Java callers.
			var __this = global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Enum_struct.RSSI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsEmpty;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.enum_struct']/class[@name='RSSI']/method[@name='isEmpty' and count(parameter)=0]"
		public virtual unsafe bool IsEmpty {
			// The Java method isEmpty is bound as a read-only C# property, with the Register
			// attribute on the getter.
			[global::Android.Runtime.Register ("isEmpty", "()Z", "GetIsEmptyHandler")]
			get {
				const string __id = "isEmpty.()Z";
				try {
					// Calls the Java isEmpty method. How emptiness is decided from the four fields
					// is defined on the Java side.
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Member table for RSSI, used by the field accessors and by the isEmpty call.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/velrovio/ota/enum_struct/RSSI", typeof (RSSI));
	}
}
