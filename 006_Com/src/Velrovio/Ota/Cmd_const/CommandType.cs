/*
 * Exposes the command-type codes of the Java class com/velrovio/ota/cmd_const/CommandType as C#
 * sbyte constants, and wraps that Java class so it can be instantiated or handed across JNI.
 * Ct01AtCmd through Ct0cTouch run from 1 to 12, then CT0ELinkQuality is 14 and Ct0fRfTest is 15,
 * so no code 13 is declared here. The hex digits in each Java field name match its value, for
 * example 0A is 10 and 0F is 15. Because the fields are C# const, callers copy each number in when
 * they are built, so a changed value only reaches code that is rebuilt. Every JNI-facing member
 * reads the single static _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Velrovio.Ota.Cmd_const
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='CommandType']"
	[global::Android.Runtime.Register("com/velrovio/ota/cmd_const/CommandType", DoNotGenerateAcw=true)]
	public class CommandType : global::Java.Lang.Object
	{

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='CommandType']/field[@name='CT_01_AT_CMD']"
		[Register ("CT_01_AT_CMD")]
		public const sbyte Ct01AtCmd = (sbyte) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='CommandType']/field[@name='CT_02_CLI']"
		[Register ("CT_02_CLI")]
		public const sbyte Ct02Cli = (sbyte) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='CommandType']/field[@name='CT_03_DEBUG']"
		[Register ("CT_03_DEBUG")]
		public const sbyte Ct03Debug = (sbyte) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='CommandType']/field[@name='CT_04_CF1']"
		[Register ("CT_04_CF1")]
		public const sbyte Ct04Cf1 = (sbyte) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='CommandType']/field[@name='CT_05_ANC']"
		[Register ("CT_05_ANC")]
		public const sbyte Ct05Anc = (sbyte) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='CommandType']/field[@name='CT_06_OTA']"
		[Register ("CT_06_OTA")]
		public const sbyte Ct06Ota = (sbyte) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='CommandType']/field[@name='CT_07_MMI']"
		[Register ("CT_07_MMI")]
		public const sbyte Ct07Mmi = (sbyte) 7;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='CommandType']/field[@name='CT_08_CUST']"
		[Register ("CT_08_CUST")]
		public const sbyte Ct08Cust = (sbyte) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='CommandType']/field[@name='CT_09_CF_QUERY']"
		[Register ("CT_09_CF_QUERY")]
		public const sbyte Ct09CfQuery = (sbyte) 9;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='CommandType']/field[@name='CT_0A_FG_TEST']"
		[Register ("CT_0A_FG_TEST")]
		public const sbyte Ct0aFgTest = (sbyte) 10;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='CommandType']/field[@name='CT_0B_HA']"
		[Register ("CT_0B_HA")]
		public const sbyte Ct0bHa = (sbyte) 11;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='CommandType']/field[@name='CT_0C_TOUCH']"
		[Register ("CT_0C_TOUCH")]
		public const sbyte Ct0cTouch = (sbyte) 12;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='CommandType']/field[@name='CT_0E_Link_Quality']"
		[Register ("CT_0E_Link_Quality")]
		public const sbyte CT0ELinkQuality = (sbyte) 14;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='CommandType']/field[@name='CT_0F_RF_TEST']"
		[Register ("CT_0F_RF_TEST")]
		public const sbyte Ct0fRfTest = (sbyte) 15;

		/// <summary>
		/// Returns the JNI handle of the CommandType Java class taken from _members; the new
		/// modifier hides the inherited member of the same name, so code in this assembly that asks
		/// this type for class_ref gets CommandType's class and not the base class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the Java.Lang.Object base this type's _members, so field, method and constructor
		/// lookups made by the base run against com/velrovio/ota/cmd_const/CommandType. The
		/// attributes only hide the member from debugger views and editor completion lists and
		/// silence trimming analysis warnings.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:Using member 'Java.Interop.JniPeerMembers.JniPeerTypeMembers.ManagedPeerType' which has 'RequiresUnreferencedCodeAttribute' can break functionality when trimming application code.", Justification = "https://github.com/dotnet/android/issues/7293")]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Threshold class handle for the binding runtime; it reads the same _members entry as
		/// class_ref, so the two always return the same handle.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2072:Dynamically accessed members in unknown type flows to a method parameter. The field doesn't have matching requirements in the parameter.", Justification = "<Pending>")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute', 'RequiresDynamicCodeAttribute' and 'RequiresUnsafeCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "https://github.com/dotnet/android/issues/7924")]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Threshold type: the managed type recorded in _members, which the runtime can compare
		/// with an instance's actual type to tell a plain wrapper from a managed subclass.
		/// </summary>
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
		/// One table shared by every member of this class, pairing the JNI class name with the
		/// managed type. The string uses slashes in place of dots and must name the Java class
		/// exactly, or the class cannot be resolved.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/velrovio/ota/cmd_const/CommandType", typeof (CommandType));

		/// <summary>
		/// Wraps a Java object that already exists. The runtime passes its reference together with
		/// a transfer mode that says whether this wrapper takes over that reference or leaves it
		/// with the caller. No Java constructor runs here.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2067:Argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. Unknown value passed to method parameter.", Justification = "<Pending>")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute', 'RequiresDynamicCodeAttribute' and 'RequiresUnsafeCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "https://github.com/dotnet/android/issues/7924")]
		protected CommandType (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='CommandType']/constructor[@name='CommandType' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe CommandType () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call starts with no handle, so a nonzero Handle here means the Java side
			// already built the object and is only attaching this managed peer; returning early
			// keeps a second Java instance from being created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing GetType() rather than typeof(CommandType) lets the lookup take a managed
				// subclass into account; "()V" is the JNI signature of a constructor with no
				// arguments.
				var __mid = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Stores the new reference as Handle; with TransferLocalRef the wrapper takes that
				// local reference over, so no separate DeleteLocalRef is needed here.
				SetHandle (__mid.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the object just attached. It has to come after
				// SetHandle because it works through this instance's Handle.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

	}
}
