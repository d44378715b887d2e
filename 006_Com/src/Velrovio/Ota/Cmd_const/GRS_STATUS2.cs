/*
 * Wraps the Java enum com/velrovio/ota/cmd_const/GRS_STATUS2, which splits each GRS side into
 * primary and secondary constants and also carries Standalone_L, Standalone_R and Unknow, seven
 * properties in all. Each property fetches its Java static field by name and type signature
 * through _members and returns a managed wrapper. ValueOf and Values forward to the enum's static
 * methods. The names Standalone_L, Standalone_R and Unknow also appear in GRS_STATUS, but the two
 * enums are separate Java types, so a GRS_STATUS2 constant is never the same object as the
 * like-named GRS_STATUS constant and neither can be cast to the other.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Velrovio.Ota.Cmd_const
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='GRS_STATUS2']"
	[global::Android.Runtime.Register("com/velrovio/ota/cmd_const/GRS_STATUS2", DoNotGenerateAcw=true)]
	public sealed class GRS_STATUS2 : global::Java.Lang.Enum
	{

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='GRS_STATUS2']/field[@name='GRS_L_Primary']"
		[Register ("GRS_L_Primary")]
		public static global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2 GRSLPrimary {
			// Reads the static field GRS_L_Primary. The part of the key after the dot is the
			// field's JNI type; it must name GRS_STATUS2 and not GRS_STATUS, or the JNI field
			// lookup fails.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2>(_members.StaticFields.GetObjectValue ("GRS_L_Primary.Lcom/velrovio/ota/cmd_const/GRS_STATUS2;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='GRS_STATUS2']/field[@name='GRS_L_Secondary']"
		[Register ("GRS_L_Secondary")]
		public static global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2 GRSLSecondary {
			// GRS_L_Secondary, fetched again through JNI on each get.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2>(_members.StaticFields.GetObjectValue ("GRS_L_Secondary.Lcom/velrovio/ota/cmd_const/GRS_STATUS2;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='GRS_STATUS2']/field[@name='GRS_R_Primary']"
		[Register ("GRS_R_Primary")]
		public static global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2 GRSRPrimary {
			// GRS_R_Primary. The managed name only removes underscores, so ValueOf still needs the
			// Java names.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2>(_members.StaticFields.GetObjectValue ("GRS_R_Primary.Lcom/velrovio/ota/cmd_const/GRS_STATUS2;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='GRS_STATUS2']/field[@name='GRS_R_Secondary']"
		[Register ("GRS_R_Secondary")]
		public static global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2 GRSRSecondary {
			get {
				// GRS_R_Secondary, read the same way as the other constants.
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2>(_members.StaticFields.GetObjectValue ("GRS_R_Secondary.Lcom/velrovio/ota/cmd_const/GRS_STATUS2;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='GRS_STATUS2']/field[@name='Standalone_L']"
		[Register ("Standalone_L")]
		public static global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2 StandaloneL {
			get {
				// Distinct from GRS_STATUS.StandaloneL even though the Java field name is
				// identical, because the owning class differs.
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2>(_members.StaticFields.GetObjectValue ("Standalone_L.Lcom/velrovio/ota/cmd_const/GRS_STATUS2;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='GRS_STATUS2']/field[@name='Standalone_R']"
		[Register ("Standalone_R")]
		public static global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2 StandaloneR {
			get {
				// Standalone_R of this enum, typed GRS_STATUS2.
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2>(_members.StaticFields.GetObjectValue ("Standalone_R.Lcom/velrovio/ota/cmd_const/GRS_STATUS2;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='GRS_STATUS2']/field[@name='Unknow']"
		[Register ("Unknow")]
		public static global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2 Unknow {
			get {
				// Keeps the Java spelling Unknow, both in the key and in the Register attribute.
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2>(_members.StaticFields.GetObjectValue ("Unknow.Lcom/velrovio/ota/cmd_const/GRS_STATUS2;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Raw class handle of GRS_STATUS2, resolved through _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Routes base-class member lookups through this enum's table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:Using member 'Java.Interop.JniPeerMembers.JniPeerTypeMembers.ManagedPeerType' which has 'RequiresUnreferencedCodeAttribute' can break functionality when trimming application code.", Justification = "https://github.com/dotnet/android/issues/7293")]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The threshold class and threshold type identify GRS_STATUS2 to the binding runtime, and
		/// both read the same _members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2072:Dynamically accessed members in unknown type flows to a method parameter. The field doesn't have matching requirements in the parameter.", Justification = "<Pending>")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute', 'RequiresDynamicCodeAttribute' and 'RequiresUnsafeCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "https://github.com/dotnet/android/issues/7924")]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2072:Dynamically accessed members in unknown type flows to a method parameter. The field doesn't have matching requirements in the parameter.", Justification = "<Pending>")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2087:Dynamically accessed members in unknown type flows to a method parameter. The field doesn't have matching requirements in the parameter.", Justification = "<Pending>")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2067:Types and methods referenced in attribute should be preserved.", Justification = "<Pending>")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2045:Target field for attribute should be preserved.", Justification = "<Pending>")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute', 'RequiresDynamicCodeAttribute' and 'RequiresUnsafeCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "https://github.com/dotnet/android/issues/7924")]
		protected override global::System.Type ThresholdType {
			// The managed type registered for the Java class in _members, here GRS_STATUS2.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Static table that ties the JNI name com/velrovio/ota/cmd_const/GRS_STATUS2 to this
		/// managed type; every member above depends on it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/velrovio/ota/cmd_const/GRS_STATUS2", typeof (GRS_STATUS2));

		/// <summary>
		/// Adopts a Java constant reference handed in by the runtime, for example when GetObject
		/// wraps a field value in the properties above; transfer tells whether the reference is
		/// taken over.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute', 'RequiresDynamicCodeAttribute' and 'RequiresUnsafeCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "https://github.com/dotnet/android/issues/7924")]
		internal GRS_STATUS2 (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='GRS_STATUS2']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/velrovio/ota/cmd_const/GRS_STATUS2;", "")]
		public static unsafe global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2 ValueOf (string name)
		{
			// Creates a Java string local reference for name, which the finally block frees.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				var __args = stackalloc JniArgumentValue [1];
				// Packs the string reference as the only JNI argument.
				__args [0] = new JniArgumentValue (native_name);
				// Static call into the Java valueOf. For example, ValueOf("GRS_R_Primary") yields
				// the Java constant behind GRSRPrimary, while a name the enum does not declare
				// makes the Java side throw.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/velrovio/ota/cmd_const/GRS_STATUS2;", __args);
				// Converts the returned reference into a managed GRS_STATUS2 and adopts the local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the temporary string on every path, including when valueOf throws, so
				// repeated calls do not fill the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='GRS_STATUS2']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/velrovio/ota/cmd_const/GRS_STATUS2;", "")]
		public static unsafe global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2[] Values ()
		{
			// Gets the enum's constants: the Java values method returns a new array, and GetArray
			// copies it into a managed array of wrappers whose element type is given by the last
			// argument, taking over the array's local reference. The managed array is separate
			// from the Java one, so changing its elements does not affect the enum.
			return (global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/velrovio/ota/cmd_const/GRS_STATUS2;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS2));
		}

	}
}
