/*
 * Mirrors the Java enum com/velrovio/ota/cmd_const/GRS_STATUS as a sealed managed wrapper over
 * Java.Lang.Enum. Each static property reads its Java static field through _members with a
 * "name.signature" key and wraps the returned reference, so every access makes a JNI call instead
 * of reading a cached managed value. ValueOf and Values reach the enum's static valueOf and values
 * methods in the same way. The constructor is internal, so code outside this assembly cannot
 * create instances with new. The properties shown are GrsL, GrsR, StandaloneL, StandaloneR and
 * Unknow.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Velrovio.Ota.Cmd_const
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='GRS_STATUS']"
	[global::Android.Runtime.Register("com/velrovio/ota/cmd_const/GRS_STATUS", DoNotGenerateAcw=true)]
	public sealed class GRS_STATUS : global::Java.Lang.Enum
	{

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='GRS_STATUS']/field[@name='GRS_L']"
		[Register ("GRS_L")]
		public static global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS GrsL {
			get {
				// The key joins the Java field name and its JNI type signature. GetObjectValue
				// returns a local reference, and GetObject takes it over because of
				// TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS>(_members.StaticFields.GetObjectValue ("GRS_L.Lcom/velrovio/ota/cmd_const/GRS_STATUS;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='GRS_STATUS']/field[@name='GRS_R']"
		[Register ("GRS_R")]
		public static global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS GrsR {
			get {
				// Same lookup for the GRS_R field. The managed name uses different casing, but the
				// key must use the Java field name exactly.
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS>(_members.StaticFields.GetObjectValue ("GRS_R.Lcom/velrovio/ota/cmd_const/GRS_STATUS;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='GRS_STATUS']/field[@name='Standalone_L']"
		[Register ("Standalone_L")]
		public static global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS StandaloneL {
			get {
				// Java field Standalone_L. The managed property drops the underscore, while the
				// key keeps it.
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS>(_members.StaticFields.GetObjectValue ("Standalone_L.Lcom/velrovio/ota/cmd_const/GRS_STATUS;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='GRS_STATUS']/field[@name='Standalone_R']"
		[Register ("Standalone_R")]
		public static global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS StandaloneR {
			get {
				// Standalone_R field, fetched the same way on every access.
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS>(_members.StaticFields.GetObjectValue ("Standalone_R.Lcom/velrovio/ota/cmd_const/GRS_STATUS;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='GRS_STATUS']/field[@name='Unknow']"
		[Register ("Unknow")]
		public static global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS Unknow {
			get {
				// The Java field is spelled Unknow, and that spelling must be kept in this key and
				// in any ValueOf argument.
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS>(_members.StaticFields.GetObjectValue ("Unknow.Lcom/velrovio/ota/cmd_const/GRS_STATUS;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Raw class handle for the Java enum, for code that needs the jclass itself.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the Java.Lang.Enum base this type's member table, so inherited methods resolve
		/// against GRS_STATUS.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:Using member 'Java.Interop.JniPeerMembers.JniPeerTypeMembers.ManagedPeerType' which has 'RequiresUnreferencedCodeAttribute' can break functionality when trimming application code.", Justification = "https://github.com/dotnet/android/issues/7293")]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The threshold handle here and the threshold type below both come from _members and
		/// identify GRS_STATUS as the Java class and managed type this wrapper stands for.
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
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The one member table behind this enum's fields, methods and class handle.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/velrovio/ota/cmd_const/GRS_STATUS", typeof (GRS_STATUS));

		/// <summary>
		/// Internal wrapper constructor. It adopts the reference to an existing Java enum constant
		/// instead of creating one.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute', 'RequiresDynamicCodeAttribute' and 'RequiresUnsafeCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "https://github.com/dotnet/android/issues/7924")]
		internal GRS_STATUS (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='GRS_STATUS']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/velrovio/ota/cmd_const/GRS_STATUS;", "")]
		public static unsafe global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS ValueOf (string name)
		{
			// Converts the managed string into a new Java string local reference, which has to
			// stay alive until the call below returns.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// One-slot argument buffer on the stack, matching the single String parameter in
				// the signature.
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// Calls the static valueOf. Matching is exact and case-sensitive on the Java
				// constant name, so ValueOf("GRS_L") matches but ValueOf("GrsL") and
				// ValueOf("Unknown") do not; a name that matches no constant makes the Java side
				// throw IllegalArgumentException.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/velrovio/ota/cmd_const/GRS_STATUS;", __args);
				// Wraps the returned enum constant and takes over its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even when valueOf throws, so the temporary Java string is released on both
				// paths.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='GRS_STATUS']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/velrovio/ota/cmd_const/GRS_STATUS;", "")]
		public static unsafe global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS[] Values ()
		{
			// Calls the static values method, which in Java returns a fresh array on each call,
			// then converts that Java array into a managed GRS_STATUS[] with one wrapper per
			// element. The cast is needed because GetArray returns a plain Array.
			return (global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/velrovio/ota/cmd_const/GRS_STATUS;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Velrovio.Ota.Cmd_const.GRS_STATUS));
		}

	}
}
