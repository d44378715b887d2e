/*
 * Wraps the Java class com/velrovio/ota/cmd_const/DSP_Commands and copies its six command codes
 * into C# sbyte constants. The values are not declared in numeric order: CmdIirEq is 29,
 * CmdConfigWriteTbl 33, CmdWriteTbl 34, CmdUpdateIirEq 35, CmdIirEq2 62 and CmdEncMicGainOffset
 * 98. All of them fit the sbyte range of -128 to 127, which matches a Java byte. The JNI side
 * follows the same pattern as the other command classes: one static _members table feeds the class
 * handle, the threshold members and both constructors.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Velrovio.Ota.Cmd_const
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='DSP_Commands']"
	[global::Android.Runtime.Register("com/velrovio/ota/cmd_const/DSP_Commands", DoNotGenerateAcw=true)]
	public class DSP_Commands : global::Java.Lang.Object
	{

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='DSP_Commands']/field[@name='CMD_CONFIG_WRITE_TBL']"
		[Register ("CMD_CONFIG_WRITE_TBL")]
		public const sbyte CmdConfigWriteTbl = (sbyte) 33;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='DSP_Commands']/field[@name='CMD_ENC_MIC_GAIN_OFFSET']"
		[Register ("CMD_ENC_MIC_GAIN_OFFSET")]
		public const sbyte CmdEncMicGainOffset = (sbyte) 98;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='DSP_Commands']/field[@name='CMD_IIR_EQ']"
		[Register ("CMD_IIR_EQ")]
		public const sbyte CmdIirEq = (sbyte) 29;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='DSP_Commands']/field[@name='CMD_IIR_EQ2']"
		[Register ("CMD_IIR_EQ2")]
		public const sbyte CmdIirEq2 = (sbyte) 62;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='DSP_Commands']/field[@name='CMD_UPDATE_IIR_EQ']"
		[Register ("CMD_UPDATE_IIR_EQ")]
		public const sbyte CmdUpdateIirEq = (sbyte) 35;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='DSP_Commands']/field[@name='CMD_WRITE_TBL']"
		[Register ("CMD_WRITE_TBL")]
		public const sbyte CmdWriteTbl = (sbyte) 34;

		/// <summary>
		/// JNI handle of the DSP_Commands Java class as resolved through _members. It is static, so
		/// it can be read without an instance.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Overrides the base table, so behavior inherited from java.lang.Object resolves members
		/// against this Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:Using member 'Java.Interop.JniPeerMembers.JniPeerTypeMembers.ManagedPeerType' which has 'RequiresUnreferencedCodeAttribute' can break functionality when trimming application code.", Justification = "https://github.com/dotnet/android/issues/7293")]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Class handle the binding runtime uses as the threshold when deciding how to route calls
		/// made on an instance; it holds the same value as class_ref.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2072:Dynamically accessed members in unknown type flows to a method parameter. The field doesn't have matching requirements in the parameter.", Justification = "<Pending>")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute', 'RequiresDynamicCodeAttribute' and 'RequiresUnsafeCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "https://github.com/dotnet/android/issues/7924")]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed side of the threshold: the type that is passed into _members below.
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
		/// Every JNI lookup in this class goes through this table, keyed by the Java class name
		/// given here.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/velrovio/ota/cmd_const/DSP_Commands", typeof (DSP_Commands));

		/// <summary>
		/// Used when a Java DSP_Commands object already exists and needs a managed wrapper;
		/// transfer decides who owns javaReference afterwards.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2067:Argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. Unknown value passed to method parameter.", Justification = "<Pending>")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute', 'RequiresDynamicCodeAttribute' and 'RequiresUnsafeCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "https://github.com/dotnet/android/issues/7924")]
		protected DSP_Commands (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='DSP_Commands']/constructor[@name='DSP_Commands' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DSP_Commands () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips Java-side creation when a handle is already present, which is the case when
			// this managed object is being built for an existing Java instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Looks up the no-argument constructor for the runtime type of this instance and
				// obtains the reference to the Java object.
				var __mid = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Takes ownership of the returned local reference; from here on Handle is nonzero.
				SetHandle (__mid.Handle, JniHandleOwnership.TransferLocalRef);
				// Invokes the Java constructor body. Calling it before SetHandle would leave it
				// with no object to run on.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

	}
}
