/*
 * Holds the debug command IDs of the Java class com/velrovio/ota/cmd_const/Debug_CMD_ID as sbyte
 * constants and wraps that class for JNI. IDs 1 through 11 are contiguous, and the hex digits in
 * each Java field name match the value, for example 0A is 10 and 0B is 11.
 * DEBUGFDRemoteTestControl is -3 because the type is signed: the byte 0xFD is 253 when read as
 * unsigned, and 253 - 256 = -3 when read as a two's-complement byte. Comparing this constant with
 * the int literal 0xFD is therefore false unless one side is cast to sbyte or masked with 0xFF.
 * All JNI work goes through the shared _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Velrovio.Ota.Cmd_const
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='Debug_CMD_ID']"
	[global::Android.Runtime.Register("com/velrovio/ota/cmd_const/Debug_CMD_ID", DoNotGenerateAcw=true)]
	public class Debug_CMD_ID : global::Java.Lang.Object
	{

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='Debug_CMD_ID']/field[@name='DEBUG_01_DSP_clock_control']"
		[Register ("DEBUG_01_DSP_clock_control")]
		public const sbyte DEBUG01DSPClockControl = (sbyte) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='Debug_CMD_ID']/field[@name='DEBUG_02_Tracer_switch']"
		[Register ("DEBUG_02_Tracer_switch")]
		public const sbyte DEBUG02TracerSwitch = (sbyte) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='Debug_CMD_ID']/field[@name='DEBUG_03_Tracer_filter']"
		[Register ("DEBUG_03_Tracer_filter")]
		public const sbyte DEBUG03TracerFilter = (sbyte) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='Debug_CMD_ID']/field[@name='DEBUG_04_Tracer_filter_query']"
		[Register ("DEBUG_04_Tracer_filter_query")]
		public const sbyte DEBUG04TracerFilterQuery = (sbyte) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='Debug_CMD_ID']/field[@name='DEBUG_05_Tracer_Log_Path']"
		[Register ("DEBUG_05_Tracer_Log_Path")]
		public const sbyte DEBUG05TracerLogPath = (sbyte) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='Debug_CMD_ID']/field[@name='DEBUG_06_HWADbg_Flash']"
		[Register ("DEBUG_06_HWADbg_Flash")]
		public const sbyte DEBUG06HWADbgFlash = (sbyte) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='Debug_CMD_ID']/field[@name='DEBUG_07_HWADbg_flash_query']"
		[Register ("DEBUG_07_HWADbg_flash_query")]
		public const sbyte DEBUG07HWADbgFlashQuery = (sbyte) 7;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='Debug_CMD_ID']/field[@name='DEBUG_08_Mic_Calibration']"
		[Register ("DEBUG_08_Mic_Calibration")]
		public const sbyte DEBUG08MicCalibration = (sbyte) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='Debug_CMD_ID']/field[@name='DEBUG_09_HWADbg_UART']"
		[Register ("DEBUG_09_HWADbg_UART")]
		public const sbyte DEBUG09HWADbgUART = (sbyte) 9;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='Debug_CMD_ID']/field[@name='DEBUG_0A_Read_Reg']"
		[Register ("DEBUG_0A_Read_Reg")]
		public const sbyte DEBUG0AReadReg = (sbyte) 10;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='Debug_CMD_ID']/field[@name='DEBUG_0B_Write_Reg']"
		[Register ("DEBUG_0B_Write_Reg")]
		public const sbyte DEBUG0BWriteReg = (sbyte) 11;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='Debug_CMD_ID']/field[@name='DEBUG_FD_Remote_test_control']"
		[Register ("DEBUG_FD_Remote_test_control")]
		public const sbyte DEBUGFDRemoteTestControl = (sbyte) -3;

		/// <summary>
		/// Static access to the Java class handle. It hides the inherited class_ref, so code in
		/// this assembly gets the Debug_CMD_ID class and not the base class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns _members, so base-class JNI calls on an instance look up fields and methods in
		/// com/velrovio/ota/cmd_const/Debug_CMD_ID. The attributes keep the member out of debugger
		/// views and editor completion lists and silence trimming analysis warnings.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:Using member 'Java.Interop.JniPeerMembers.JniPeerTypeMembers.ManagedPeerType' which has 'RequiresUnreferencedCodeAttribute' can break functionality when trimming application code.", Justification = "https://github.com/dotnet/android/issues/7293")]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Threshold class handle. It equals class_ref, because both read the same _members entry.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2072:Dynamically accessed members in unknown type flows to a method parameter. The field doesn't have matching requirements in the parameter.", Justification = "<Pending>")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute', 'RequiresDynamicCodeAttribute' and 'RequiresUnsafeCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "https://github.com/dotnet/android/issues/7924")]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Threshold type: the managed type recorded in _members. The runtime can check an
		/// instance's actual type against it to tell a plain wrapper from a managed subclass.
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
		/// Shared by all members of this class. The string is the JNI form of the Java class name,
		/// with slashes in place of dots.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/velrovio/ota/cmd_const/Debug_CMD_ID", typeof (Debug_CMD_ID));

		/// <summary>
		/// Wrapper constructor for a Java object obtained elsewhere. No Java constructor runs; the
		/// reference is only adopted in the way transfer specifies.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2067:Argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. Unknown value passed to method parameter.", Justification = "<Pending>")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute', 'RequiresDynamicCodeAttribute' and 'RequiresUnsafeCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "https://github.com/dotnet/android/issues/7924")]
		protected Debug_CMD_ID (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='Debug_CMD_ID']/constructor[@name='Debug_CMD_ID' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Debug_CMD_ID () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set before the body runs, a Java instance already exists for
			// this peer, so nothing more is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Resolves the "()V" constructor for the actual runtime type, which may be a
				// subclass of Debug_CMD_ID.
				var __mid = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Adopts the local reference as this object's Handle; TransferLocalRef makes the
				// wrapper responsible for it.
				SetHandle (__mid.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction on the Java side, using the handle set just above.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

	}
}
