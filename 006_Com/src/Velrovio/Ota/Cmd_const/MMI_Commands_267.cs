/*
 * Gives C# a class that wraps a Java class of sbyte command constants, plus the JNI peer members
 * needed to create or wrap instances of it. The constants are C# const values, so they are fixed
 * at build time and copied into any code that uses them. They are not read from the Java fields at
 * run time, and changing one means recompiling its callers. Because the type is sbyte, codes of
 * 128 and above appear negative: -80 is the byte 0xB0 and -64 is 0xC0, so masking with 0xFF gives
 * the unsigned value.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Velrovio.Ota.Cmd_const {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']"
	[global::Android.Runtime.Register ("com/velrovio/ota/cmd_const/MMI_Commands_267", DoNotGenerateAcw=true)]
	public partial class MMI_Commands_267 : global::Java.Lang.Object {
		/// <summary>
		/// Every member apart from the constants resolves through this table. As a static readonly
		/// initializer it is set before any static member, such as class_ref below, reads it. The
		/// string must be the exact slash-separated JNI class name, and the typeof argument becomes
		/// the managed peer type reported by ThresholdType.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/velrovio/ota/cmd_const/MMI_Commands_267", typeof (MMI_Commands_267));
		/// <summary>
		/// Raw JNI handle of the Java class, read from _members on every access rather than cached,
		/// so it cannot drift from the table the members use.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the runtime this class's own member table, so JNI lookups made through the
		/// Java.Lang.Object base resolve against MMI_Commands_267 rather than a parent class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The threshold class handle comes from the same peer type as class_ref, so both report
		/// the same Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the typeof(MMI_Commands_267) given when _members was built, keeping the managed
		/// and Java sides of the threshold paired.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. transfer decides who owns javaReference:
		/// TransferLocalRef gives it to this object, DoNotTransfer leaves it with the caller. The
		/// runtime uses this form when it needs a managed peer for a Java reference it already
		/// holds, without running the Java constructor again.
		/// </summary>
		protected MMI_Commands_267 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/constructor[@name='MMI_Commands_267' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MMI_Commands_267 () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached, for example through a
			// subclass's construction path, so the constructor stops here instead of creating a
			// second Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Creation is split in two around SetHandle, and the order matters because the managed
			// peer must be bound before construction finishes. Passing GetType() rather than
			// typeof(MMI_Commands_267) lets a managed subclass be created as its own Java type.
			var __v = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// TransferLocalRef makes this object the owner of the local reference produced by
			// StartCreateInstance, so nothing else may delete it.
			SetHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes the Java no-argument constructor call for the object now bound to this
			// peer. Until this returns, the Java object is not fully constructed.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_ANC_ON_OFF']"
		[Register ("USR_ANC_ON_OFF")]
		public const sbyte UsrAncOnOff = (sbyte) -80;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_ANC_SET_FF_GAIN']"
		[Register ("USR_ANC_SET_FF_GAIN")]
		public const sbyte UsrAncSetFfGain = (sbyte) -78;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_ANC_SET_PROFILE']"
		[Register ("USR_ANC_SET_PROFILE")]
		public const sbyte UsrAncSetProfile = (sbyte) -79;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_BACKWARD']"
		[Register ("USR_BACKWARD")]
		public const sbyte UsrBackward = (sbyte) 23;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_DEL_PAIRED_INFO']"
		[Register ("USR_DEL_PAIRED_INFO")]
		public const sbyte UsrDelPairedInfo = (sbyte) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_DISC_BT_LINK']"
		[Register ("USR_DISC_BT_LINK")]
		public const sbyte UsrDiscBtLink = (sbyte) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_ENT_CONNECTABLE']"
		[Register ("USR_ENT_CONNECTABLE")]
		public const sbyte UsrEntConnectable = (sbyte) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_ENT_PAIRING']"
		[Register ("USR_ENT_PAIRING")]
		public const sbyte UsrEntPairing = (sbyte) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_FASTFWD_START']"
		[Register ("USR_FASTFWD_START")]
		public const sbyte UsrFastfwdStart = (sbyte) 27;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_FASTFWD_STOP']"
		[Register ("USR_FASTFWD_STOP")]
		public const sbyte UsrFastfwdStop = (sbyte) 28;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_FORWARD']"
		[Register ("USR_FORWARD")]
		public const sbyte UsrForward = (sbyte) 24;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_GET_BD_ADDR']"
		[Register ("USR_GET_BD_ADDR")]
		public const sbyte UsrGetBdAddr = (sbyte) 64;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_GET_CUR_ANC_STATE']"
		[Register ("USR_GET_CUR_ANC_STATE")]
		public const sbyte UsrGetCurAncState = (sbyte) -64;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_GET_CUR_EQ_STATE']"
		[Register ("USR_GET_CUR_EQ_STATE")]
		public const sbyte UsrGetCurEqState = (sbyte) 67;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_GET_CUR_GR_INFO']"
		[Register ("USR_GET_CUR_GR_INFO")]
		public const sbyte UsrGetCurGrInfo = (sbyte) 112;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_GET_CUR_HT_STATE']"
		[Register ("USR_GET_CUR_HT_STATE")]
		public const sbyte UsrGetCurHtState = (sbyte) -63;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_GET_CUR_MMI_STATE']"
		[Register ("USR_GET_CUR_MMI_STATE")]
		public const sbyte UsrGetCurMmiState = (sbyte) 65;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_GET_CUR_PTP_STATE']"
		[Register ("USR_GET_CUR_PTP_STATE")]
		public const sbyte UsrGetCurPtpState = (sbyte) 113;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_GET_CUR_VOL_IDX']"
		[Register ("USR_GET_CUR_VOL_IDX")]
		public const sbyte UsrGetCurVolIdx = (sbyte) 66;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_HT_ONOFF']"
		[Register ("USR_HT_ONOFF")]
		public const sbyte UsrHtOnoff = (sbyte) -77;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_HT_SET_AUDIO_GAIN']"
		[Register ("USR_HT_SET_AUDIO_GAIN")]
		public const sbyte UsrHtSetAudioGain = (sbyte) -76;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_HT_SET_MIC_GAIN']"
		[Register ("USR_HT_SET_MIC_GAIN")]
		public const sbyte UsrHtSetMicGain = (sbyte) -75;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_LINK_BACK']"
		[Register ("USR_LINK_BACK")]
		public const sbyte UsrLinkBack = (sbyte) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_PLAY_PAUSE']"
		[Register ("USR_PLAY_PAUSE")]
		public const sbyte UsrPlayPause = (sbyte) 16;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_REWIND_START']"
		[Register ("USR_REWIND_START")]
		public const sbyte UsrRewindStart = (sbyte) 25;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_REWIND_STOP']"
		[Register ("USR_REWIND_STOP")]
		public const sbyte UsrRewindStop = (sbyte) 26;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_SELECT_LINK']"
		[Register ("USR_SELECT_LINK")]
		public const sbyte UsrSelectLink = (sbyte) 7;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_SET_A2DP_VOLIDX']"
		[Register ("USR_SET_A2DP_VOLIDX")]
		public const sbyte UsrSetA2dpVolidx = (sbyte) 48;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_SET_EQ_IDX']"
		[Register ("USR_SET_EQ_IDX")]
		public const sbyte UsrSetEqIdx = (sbyte) 51;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_SET_EQ_ONOFF']"
		[Register ("USR_SET_EQ_ONOFF")]
		public const sbyte UsrSetEqOnoff = (sbyte) 50;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_SET_SCO_VOLIDX']"
		[Register ("USR_SET_SCO_VOLIDX")]
		public const sbyte UsrSetScoVolidx = (sbyte) 49;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_USER_POWER_OFF']"
		[Register ("USR_USER_POWER_OFF")]
		public const sbyte UsrUserPowerOff = (sbyte) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_USER_POWER_ON']"
		[Register ("USR_USER_POWER_ON")]
		public const sbyte UsrUserPowerOn = (sbyte) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_VAD_ENABLE']"
		[Register ("USR_VAD_ENABLE")]
		public const sbyte UsrVadEnable = (sbyte) -72;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_267']/field[@name='USR_VOICE_CMD']"
		[Register ("USR_VOICE_CMD")]
		public const sbyte UsrVoiceCmd = (sbyte) 29;
	}
}
