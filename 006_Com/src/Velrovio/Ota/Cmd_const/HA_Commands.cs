/*
 * Publishes the command codes of the Java class com/velrovio/ota/cmd_const/HA_Commands as C# sbyte
 * constants and wraps that class for JNI. The fourteen codes use each value from 1 to 14 exactly
 * once but are declared out of numeric order: for example SetGetLevelIndex is 1, LevelUp 2,
 * LevelDown 3, ModeUp 6, ModeDown 7 and GetHearingTestSpeakerReference 14. A new code must take a
 * value not already in use, or two commands would look the same to anything that switches on the
 * byte. Since the fields are const, callers compile the numbers in and have to be rebuilt when a
 * value changes.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Velrovio.Ota.Cmd_const
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='HA_Commands']"
	[global::Android.Runtime.Register("com/velrovio/ota/cmd_const/HA_Commands", DoNotGenerateAcw=true)]
	public class HA_Commands : global::Java.Lang.Object
	{

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='HA_Commands']/field[@name='Get_Hearing_Test_Speaker_Reference']"
		[Register ("Get_Hearing_Test_Speaker_Reference")]
		public const sbyte GetHearingTestSpeakerReference = (sbyte) 14;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='HA_Commands']/field[@name='Get_Level_Mode_Count']"
		[Register ("Get_Level_Mode_Count")]
		public const sbyte GetLevelModeCount = (sbyte) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='HA_Commands']/field[@name='Level_Down']"
		[Register ("Level_Down")]
		public const sbyte LevelDown = (sbyte) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='HA_Commands']/field[@name='Level_Up']"
		[Register ("Level_Up")]
		public const sbyte LevelUp = (sbyte) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='HA_Commands']/field[@name='Mode_Down']"
		[Register ("Mode_Down")]
		public const sbyte ModeDown = (sbyte) 7;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='HA_Commands']/field[@name='Mode_Up']"
		[Register ("Mode_Up")]
		public const sbyte ModeUp = (sbyte) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='HA_Commands']/field[@name='SetGet_AFC_Config']"
		[Register ("SetGet_AFC_Config")]
		public const sbyte SetGetAFCConfig = (sbyte) 10;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='HA_Commands']/field[@name='SetGet_INR_Config']"
		[Register ("SetGet_INR_Config")]
		public const sbyte SetGetINRConfig = (sbyte) 11;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='HA_Commands']/field[@name='SetGet_Level_Index']"
		[Register ("SetGet_Level_Index")]
		public const sbyte SetGetLevelIndex = (sbyte) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='HA_Commands']/field[@name='SetGet_Level_Sync_Switch']"
		[Register ("SetGet_Level_Sync_Switch")]
		public const sbyte SetGetLevelSyncSwitch = (sbyte) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='HA_Commands']/field[@name='SetGet_Mode_Index']"
		[Register ("SetGet_Mode_Index")]
		public const sbyte SetGetModeIndex = (sbyte) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='HA_Commands']/field[@name='SetGet_Specific_Mode_Table']"
		[Register ("SetGet_Specific_Mode_Table")]
		public const sbyte SetGetSpecificModeTable = (sbyte) 9;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='HA_Commands']/field[@name='SetGet_User_EQ_Switch']"
		[Register ("SetGet_User_EQ_Switch")]
		public const sbyte SetGetUserEQSwitch = (sbyte) 12;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='HA_Commands']/field[@name='SetGet_User_EQ_Table']"
		[Register ("SetGet_User_EQ_Table")]
		public const sbyte SetGetUserEQTable = (sbyte) 13;

		/// <summary>
		/// Static JNI class handle for HA_Commands. The new modifier keeps it from resolving to the
		/// base type's handle.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the shared table, so calls made through the Java.Lang.Object base resolve in
		/// this Java class. The attributes hide the member from tooling and silence trimming
		/// warnings.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:Using member 'Java.Interop.JniPeerMembers.JniPeerTypeMembers.ManagedPeerType' which has 'RequiresUnreferencedCodeAttribute' can break functionality when trimming application code.", Justification = "https://github.com/dotnet/android/issues/7293")]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Threshold class handle, identical to class_ref.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2072:Dynamically accessed members in unknown type flows to a method parameter. The field doesn't have matching requirements in the parameter.", Justification = "<Pending>")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute', 'RequiresDynamicCodeAttribute' and 'RequiresUnsafeCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "https://github.com/dotnet/android/issues/7924")]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Threshold type: the managed type the runtime can use together with ThresholdClass to
		/// decide how a call on an instance is dispatched.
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
		/// Every JNI-facing member of HA_Commands reads this one static table, which pairs the Java
		/// class name with typeof(HA_Commands).
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/velrovio/ota/cmd_const/HA_Commands", typeof (HA_Commands));

		/// <summary>
		/// Activation constructor that wraps an existing Java HA_Commands object; it does not run
		/// any Java constructor.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2067:Argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. Unknown value passed to method parameter.", Justification = "<Pending>")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute', 'RequiresDynamicCodeAttribute' and 'RequiresUnsafeCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "https://github.com/dotnet/android/issues/7924")]
		protected HA_Commands (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='HA_Commands']/constructor[@name='HA_Commands' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe HA_Commands () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base construction passes IntPtr.Zero, so Handle is normally zero here. It is
			// already set only when this managed object is being attached to an existing Java
			// instance, and in that case no new instance is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// First half of creation: resolves the no-argument "()V" constructor for this
				// instance's runtime type and returns the new object's reference.
				var __mid = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Stores that reference as Handle and takes ownership of the local reference
				// before anything else can use the object.
				SetHandle (__mid.Handle, JniHandleOwnership.TransferLocalRef);
				// Second half: runs the Java constructor for the attached object. It depends on
				// the Handle set by the previous line, so the two calls cannot be swapped.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

	}
}
