/*
 * Lets C# code read and replace a Java class's static byte[] fields and call four of its static
 * methods through JNI. Every member finds its Java counterpart through the single static _members
 * table, using a name plus a JNI descriptor such as "ANC_Parameter.[B". Getters wrap the Java
 * array returned by each field read as an IList<byte>. Setters turn the managed list into a local
 * Java array, store it, then delete that local reference. The static methods pack one argument
 * into a stack buffer, invoke the Java method and wrap the result, and no managed state is kept
 * apart from _members.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Velrovio.Ota.Cmd_const {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='ImageSignature']"
	[global::Android.Runtime.Register ("com/velrovio/ota/cmd_const/ImageSignature", DoNotGenerateAcw=true)]
	public partial class ImageSignature : global::Java.Lang.Object {
		/// <summary>
		/// Raw JNI handle of the Java class, fetched from _members on every access rather than
		/// stored separately, so it always matches the table that the other members use.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the runtime this class's own member table, so lookups made through the
		/// Java.Lang.Object base resolve against this Java class and not a parent's.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Both threshold members are derived from _members, so they stay consistent with the Java
		/// class name and managed type given to its constructor.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// ManagedPeerType is the typeof(ImageSignature) passed when _members was built.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. transfer decides ownership of javaReference:
		/// TransferLocalRef hands the local reference to this object, DoNotTransfer leaves it with
		/// the caller. The runtime uses this form when it needs a managed peer for a Java reference
		/// it already holds.
		/// </summary>
		protected ImageSignature (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Every field and method in this class is looked up through this table. As a static
		/// readonly initializer it is set before any static member can read it. The string must be
		/// the exact slash-separated JNI class name, or lookups fail when first used.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/velrovio/ota/cmd_const/ImageSignature", typeof (ImageSignature));

		/// <summary>
		/// Property over the Java static byte[] field ANC_Parameter. Each byte-array property below
		/// repeats this get/set shape and differs only in the field name.
		/// </summary>
		[Register ("ANC_Parameter")]
		public static global::System.Collections.Generic.IList<byte> ANCParameter {
			get {
				// ".[B" is the JNI descriptor for byte[]. GetObjectValue returns a local
				// reference, and TransferLocalRef hands it to the wrapper so the getter itself
				// need not free it. Each read does a new JNI field read, so it reflects the
				// current Java value.
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("ANC_Parameter.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Builds a new local JNI reference to a Java byte[] holding the list's bytes. That
				// reference belongs to this setter, which is why the finally block deletes it.
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					// The JniObjectReference only carries the raw handle into SetValue. Its type
					// is given as Invalid, and ownership stays with this setter.
					_members.StaticFields.SetValue ("ANC_Parameter.[B", new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					// Running in finally frees the local reference even when SetValue throws.
					// Without it, repeated assignments would keep filling the thread's limited JNI
					// local reference table.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// AP_Code follows the ANC_Parameter pattern. The Java name appears twice, in Register and
		/// in the descriptor string, and the lookups in these accessors use only the descriptor
		/// string.
		/// </summary>
		[Register ("AP_Code")]
		public static global::System.Collections.Generic.IList<byte> APCode {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("AP_Code.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("AP_Code.[B", new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("AP_Parameter")]
		public static global::System.Collections.Generic.IList<byte> APParameter {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("AP_Parameter.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("AP_Parameter.[B", new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Assigning any of these properties replaces the Java static field itself, so Java code
		/// that reads Audio_Data afterwards sees the new array.
		/// </summary>
		[Register ("Audio_Data")]
		public static global::System.Collections.Generic.IList<byte> AudioData {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("Audio_Data.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("Audio_Data.[B", new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The Java field is CUST_0 while the C# property is Cust0. Renaming the property does not
		/// affect the lookup, but editing the descriptor string does.
		/// </summary>
		[Register ("CUST_0")]
		public static global::System.Collections.Generic.IList<byte> Cust0 {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("CUST_0.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("CUST_0.[B", new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("CUST_1")]
		public static global::System.Collections.Generic.IList<byte> Cust1 {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("CUST_1.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("CUST_1.[B", new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("CUST_2")]
		public static global::System.Collections.Generic.IList<byte> Cust2 {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("CUST_2.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("CUST_2.[B", new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("CUST_3")]
		public static global::System.Collections.Generic.IList<byte> Cust3 {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("CUST_3.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("CUST_3.[B", new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("CUST_DATA")]
		public static global::System.Collections.Generic.IList<byte> CustData {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("CUST_DATA.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("CUST_DATA.[B", new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Names with digits and mixed case, such as DSP1_Dynamic_Code, must be copied exactly into
		/// the descriptor. The string is not checked at build time, so a mismatch only shows up as
		/// a lookup failure when the accessor runs.
		/// </summary>
		[Register ("DSP1_Dynamic_Code")]
		public static global::System.Collections.Generic.IList<byte> DSP1DynamicCode {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("DSP1_Dynamic_Code.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("DSP1_Dynamic_Code.[B", new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("DSP2_Code")]
		public static global::System.Collections.Generic.IList<byte> DSP2Code {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("DSP2_Code.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("DSP2_Code.[B", new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("DSP_Code")]
		public static global::System.Collections.Generic.IList<byte> DSPCode {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("DSP_Code.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("DSP_Code.[B", new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("DSP_Parameter")]
		public static global::System.Collections.Generic.IList<byte> DSPParameter {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("DSP_Parameter.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("DSP_Parameter.[B", new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("IMAGE_AWDC")]
		public static global::System.Collections.Generic.IList<byte> ImageAwdc {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("IMAGE_AWDC.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("IMAGE_AWDC.[B", new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("IMAGE_CODE")]
		public static global::System.Collections.Generic.IList<byte> ImageCode {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("IMAGE_CODE.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("IMAGE_CODE.[B", new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("IMAGE_DATA")]
		public static global::System.Collections.Generic.IList<byte> ImageData {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("IMAGE_DATA.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("IMAGE_DATA.[B", new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("MCU_Code")]
		public static global::System.Collections.Generic.IList<byte> MCUCode {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("MCU_Code.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("MCU_Code.[B", new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("MP")]
		public static global::System.Collections.Generic.IList<byte> Mp {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("MP.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("MP.[B", new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// OTA_Tmp, like every field here, is static, so its value is shared by all users of the
		/// class. Nothing in these accessors orders a get against a concurrent set.
		/// </summary>
		[Register ("OTA_Tmp")]
		public static global::System.Collections.Generic.IList<byte> OTATmp {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("OTA_Tmp.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("OTA_Tmp.[B", new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='ImageSignature']/constructor[@name='ImageSignature' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ImageSignature () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached, for example through a
			// subclass's construction path, so creating a second one would orphan it.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// StartCreateInstance and FinishCreateInstance must bracket SetHandle in this order,
			// so the managed peer is bound to the new Java object before construction completes.
			// Passing GetType() rather than typeof(ImageSignature) lets a managed subclass be
			// created as its own Java type.
			var __v = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// TransferLocalRef makes this object the owner of the local reference produced by
			// StartCreateInstance.
			SetHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='ImageSignature']/method[@name='getImageName' and count(parameter)=1 and parameter[1][@type='short']]"
		[Register ("getImageName", "(S)Lcom/velrovio/ota/enum_struct/FileSystemTable$ImageName;", "")]
		public static unsafe global::Com.Velrovio.Ota.Enum_struct.FileSystemTable.ImageName GetImageName (short image_signature)
		{
			// The id joins the Java method name with its JNI signature. It takes a short (S) and
			// returns a FileSystemTable$ImageName object.
			const string __id = "getImageName.(S)Lcom/velrovio/ota/enum_struct/FileSystemTable$ImageName;";
			try {
				// One argument slot on the stack, which needs to live only for the duration of the
				// JNI call below.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (image_signature);
				// Invokes the Java static method. The object it returns arrives as a local
				// reference.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetObject with TransferLocalRef takes over that local reference and returns a
				// managed ImageName peer for it.
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Enum_struct.FileSystemTable.ImageName> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='ImageSignature']/method[@name='getImageSignature' and count(parameter)=1 and parameter[1][@type='com.velrovio.ota.enum_struct.FileSystemTable.FileElement']]"
		[Register ("getImageSignature", "(Lcom/velrovio/ota/enum_struct/FileSystemTable$FileElement;)[B", "")]
		public static unsafe byte[] GetImageSignature (global::Com.Velrovio.Ota.Enum_struct.FileSystemTable.FileElement fd)
		{
			// Signature: takes a FileSystemTable$FileElement and returns byte[].
			const string __id = "getImageSignature.(Lcom/velrovio/ota/enum_struct/FileSystemTable$FileElement;)[B";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null fd becomes a zero handle, which JNI delivers to the Java method as null.
				__args [0] = new JniArgumentValue ((fd == null) ? IntPtr.Zero : fd.Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The returned Java byte[] comes back as a local reference. GetArray with
				// TransferLocalRef takes ownership of it and yields a managed byte[].
				return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// KeepAlive stops fd from being collected, and so its Java reference from being
				// released, until the native call has finished with the raw handle taken from it.
				global::System.GC.KeepAlive (fd);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='ImageSignature']/method[@name='isCodeImage' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isCodeImage", "(I)Z", "")]
		public static unsafe bool IsCodeImage (int signature)
		{
			// The signature is passed as a 32-bit int (I), unlike the short taken by GetImageName.
			// The Java result is a boolean (Z).
			const string __id = "isCodeImage.(I)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (signature);
				// InvokeBooleanMethod yields a plain bool, so there is no reference to take over
				// or release.
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='ImageSignature']/method[@name='isDataImage' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isDataImage", "(I)Z", "")]
		public static unsafe bool IsDataImage (int signature)
		{
			// Same shape as IsCodeImage, but calls the Java method isDataImage, which is a
			// separate JNI call with its own answer.
			const string __id = "isDataImage.(I)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (signature);
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
			}
		}
	}
}
