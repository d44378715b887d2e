/*
 * Managed peers of three Java types: two classes that carry byte-sized command codes, and a Java
 * enum. The codes are C# const sbyte fields, so they are copied into calling code at compile time
 * and read with no JNI call. A Java byte above 127 appears negative, so UsrDelPairedInfo is -29,
 * the bit pattern 0xE3, or 227 unsigned. The enum's members, by contrast, are fetched from Java on
 * every read, and its int Value comes from the Java object. Each type keeps one static _members
 * table keyed on its Java class, and both public constructors follow the same start, set-handle,
 * finish order.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Velrovio.Ota.Cmd_const {


  // Metadata.xml XPath class reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']"
  [global::Android.Runtime.Register ("com/velrovio/ota/cmd_const/MMI_Commands_279", DoNotGenerateAcw=true)]
  public partial class MMI_Commands_279 : global::Java.Lang.Object {
    /// <summary>
    /// JNI class handle of the Java class for other code in this assembly; the first read also
    /// initializes _members.
    /// </summary>
    internal static new IntPtr class_ref {
      get {
        return _members.JniPeerType.PeerReference.Handle;
      }
    }

    /// <summary>
    /// Returning this class's own member table makes inherited Java.Lang.Object calls resolve
    /// against com/velrovio/ota/cmd_const/MMI_Commands_279 rather than the base class.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public override global::Java.Interop.JniPeerMembers JniPeerMembers {
      // Every instance returns the same static table, so no lookup state is kept per object.
      get {
        return _members;
      }
    }

    /// <summary>
    /// ThresholdClass and ThresholdType give the Java class handle and managed type that the
    /// runtime compares with an instance's actual type when choosing virtual or non-virtual
    /// dispatch.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
    protected override IntPtr ThresholdClass {
      get {
        return _members.JniPeerType.PeerReference.Handle;
      }
    }

    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
    protected override global::System.Type ThresholdType {
      get {
        // A managed subclass's GetType() differs from this value, which is how the runtime tells
        // the two apart.
        return _members.ManagedPeerType;
      }
    }

    /// <summary>
    /// Wraps an existing Java reference without running a Java constructor. In the constants below,
    /// on, off and toggle sit on consecutive codes: speaker NR 80/81/82, microphone NR 83/84/85,
    /// ANC 86/87/88, hear-through 94/95/96 and EQ 97/98/99. Per-profile codes are base plus index,
    /// so ANC profile 3 is 112 + 3 = 115 and hear-through profile 7 is 120 + 7 = 127, the largest
    /// value an sbyte can hold. Playback codes run 48 to 53, and the USR codes are 1, 2, 3, 7, 16
    /// and -29.
    /// </summary>
    protected MMI_Commands_279 (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_BACKWARD']"
    [Register ("APP_MMI_BACKWARD")]
    public const sbyte AppMmiBackward = unchecked ((sbyte) unchecked (53));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_ANC_LAST']"
    [Register ("APP_MMI_DSP_ANC_LAST")]
    public const sbyte AppMmiDspAncLast = unchecked ((sbyte) unchecked (90));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_ANC_NEXT']"
    [Register ("APP_MMI_DSP_ANC_NEXT")]
    public const sbyte AppMmiDspAncNext = unchecked ((sbyte) unchecked (89));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_ANC_OFF']"
    [Register ("APP_MMI_DSP_ANC_OFF")]
    public const sbyte AppMmiDspAncOff = unchecked ((sbyte) unchecked (87));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_ANC_ON']"
    [Register ("APP_MMI_DSP_ANC_ON")]
    public const sbyte AppMmiDspAncOn = unchecked ((sbyte) unchecked (86));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_ANC_ON_PROFILE_0']"
    [Register ("APP_MMI_DSP_ANC_ON_PROFILE_0")]
    public const sbyte AppMmiDspAncOnProfile0 = unchecked ((sbyte) unchecked (112));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_ANC_ON_PROFILE_1']"
    [Register ("APP_MMI_DSP_ANC_ON_PROFILE_1")]
    public const sbyte AppMmiDspAncOnProfile1 = unchecked ((sbyte) unchecked (113));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_ANC_ON_PROFILE_2']"
    [Register ("APP_MMI_DSP_ANC_ON_PROFILE_2")]
    public const sbyte AppMmiDspAncOnProfile2 = unchecked ((sbyte) unchecked (114));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_ANC_ON_PROFILE_3']"
    [Register ("APP_MMI_DSP_ANC_ON_PROFILE_3")]
    public const sbyte AppMmiDspAncOnProfile3 = unchecked ((sbyte) unchecked (115));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_ANC_ON_PROFILE_4']"
    [Register ("APP_MMI_DSP_ANC_ON_PROFILE_4")]
    public const sbyte AppMmiDspAncOnProfile4 = unchecked ((sbyte) unchecked (116));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_ANC_ON_PROFILE_5']"
    [Register ("APP_MMI_DSP_ANC_ON_PROFILE_5")]
    public const sbyte AppMmiDspAncOnProfile5 = unchecked ((sbyte) unchecked (117));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_ANC_ON_PROFILE_6']"
    [Register ("APP_MMI_DSP_ANC_ON_PROFILE_6")]
    public const sbyte AppMmiDspAncOnProfile6 = unchecked ((sbyte) unchecked (118));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_ANC_ON_PROFILE_7']"
    [Register ("APP_MMI_DSP_ANC_ON_PROFILE_7")]
    public const sbyte AppMmiDspAncOnProfile7 = unchecked ((sbyte) unchecked (119));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_ANC_TOGGLE']"
    [Register ("APP_MMI_DSP_ANC_TOGGLE")]
    public const sbyte AppMmiDspAncToggle = unchecked ((sbyte) unchecked (88));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_EQ_LAST']"
    [Register ("APP_MMI_DSP_EQ_LAST")]
    public const sbyte AppMmiDspEqLast = unchecked ((sbyte) unchecked (101));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_EQ_NEXT']"
    [Register ("APP_MMI_DSP_EQ_NEXT")]
    public const sbyte AppMmiDspEqNext = unchecked ((sbyte) unchecked (100));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_EQ_OFF']"
    [Register ("APP_MMI_DSP_EQ_OFF")]
    public const sbyte AppMmiDspEqOff = unchecked ((sbyte) unchecked (98));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_EQ_ON']"
    [Register ("APP_MMI_DSP_EQ_ON")]
    public const sbyte AppMmiDspEqOn = unchecked ((sbyte) unchecked (97));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_EQ_TOGGLE']"
    [Register ("APP_MMI_DSP_EQ_TOGGLE")]
    public const sbyte AppMmiDspEqToggle = unchecked ((sbyte) unchecked (99));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_HEAR_THROUGH_OFF']"
    [Register ("APP_MMI_DSP_HEAR_THROUGH_OFF")]
    public const sbyte AppMmiDspHearThroughOff = unchecked ((sbyte) unchecked (95));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_HEAR_THROUGH_ON']"
    [Register ("APP_MMI_DSP_HEAR_THROUGH_ON")]
    public const sbyte AppMmiDspHearThroughOn = unchecked ((sbyte) unchecked (94));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_HEAR_THROUGH_ON_PROFILE_0']"
    [Register ("APP_MMI_DSP_HEAR_THROUGH_ON_PROFILE_0")]
    public const sbyte AppMmiDspHearThroughOnProfile0 = unchecked ((sbyte) unchecked (120));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_HEAR_THROUGH_ON_PROFILE_1']"
    [Register ("APP_MMI_DSP_HEAR_THROUGH_ON_PROFILE_1")]
    public const sbyte AppMmiDspHearThroughOnProfile1 = unchecked ((sbyte) unchecked (121));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_HEAR_THROUGH_ON_PROFILE_2']"
    [Register ("APP_MMI_DSP_HEAR_THROUGH_ON_PROFILE_2")]
    public const sbyte AppMmiDspHearThroughOnProfile2 = unchecked ((sbyte) unchecked (122));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_HEAR_THROUGH_ON_PROFILE_3']"
    [Register ("APP_MMI_DSP_HEAR_THROUGH_ON_PROFILE_3")]
    public const sbyte AppMmiDspHearThroughOnProfile3 = unchecked ((sbyte) unchecked (123));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_HEAR_THROUGH_ON_PROFILE_4']"
    [Register ("APP_MMI_DSP_HEAR_THROUGH_ON_PROFILE_4")]
    public const sbyte AppMmiDspHearThroughOnProfile4 = unchecked ((sbyte) unchecked (124));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_HEAR_THROUGH_ON_PROFILE_5']"
    [Register ("APP_MMI_DSP_HEAR_THROUGH_ON_PROFILE_5")]
    public const sbyte AppMmiDspHearThroughOnProfile5 = unchecked ((sbyte) unchecked (125));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_HEAR_THROUGH_ON_PROFILE_6']"
    [Register ("APP_MMI_DSP_HEAR_THROUGH_ON_PROFILE_6")]
    public const sbyte AppMmiDspHearThroughOnProfile6 = unchecked ((sbyte) unchecked (126));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_HEAR_THROUGH_ON_PROFILE_7']"
    [Register ("APP_MMI_DSP_HEAR_THROUGH_ON_PROFILE_7")]
    public const sbyte AppMmiDspHearThroughOnProfile7 = unchecked ((sbyte) unchecked (127));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_HEAR_THROUGH_TOGGLE']"
    [Register ("APP_MMI_DSP_HEAR_THROUGH_TOGGLE")]
    public const sbyte AppMmiDspHearThroughToggle = unchecked ((sbyte) unchecked (96));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_MIC_NR_OFF']"
    [Register ("APP_MMI_DSP_MIC_NR_OFF")]
    public const sbyte AppMmiDspMicNrOff = unchecked ((sbyte) unchecked (84));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_MIC_NR_ON']"
    [Register ("APP_MMI_DSP_MIC_NR_ON")]
    public const sbyte AppMmiDspMicNrOn = unchecked ((sbyte) unchecked (83));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_MIC_NR_TOGGLE']"
    [Register ("APP_MMI_DSP_MIC_NR_TOGGLE")]
    public const sbyte AppMmiDspMicNrToggle = unchecked ((sbyte) unchecked (85));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_SPK_NR_OFF']"
    [Register ("APP_MMI_DSP_SPK_NR_OFF")]
    public const sbyte AppMmiDspSpkNrOff = unchecked ((sbyte) unchecked (81));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_SPK_NR_ON']"
    [Register ("APP_MMI_DSP_SPK_NR_ON")]
    public const sbyte AppMmiDspSpkNrOn = unchecked ((sbyte) unchecked (80));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_DSP_SPK_NR_TOGGLE']"
    [Register ("APP_MMI_DSP_SPK_NR_TOGGLE")]
    public const sbyte AppMmiDspSpkNrToggle = unchecked ((sbyte) unchecked (82));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_FORWARD']"
    [Register ("APP_MMI_FORWARD")]
    public const sbyte AppMmiForward = unchecked ((sbyte) unchecked (52));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_PAUSE']"
    [Register ("APP_MMI_PAUSE")]
    public const sbyte AppMmiPause = unchecked ((sbyte) unchecked (49));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_PLAY']"
    [Register ("APP_MMI_PLAY")]
    public const sbyte AppMmiPlay = unchecked ((sbyte) unchecked (48));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_PLAY_PAUSE_TOGGLE']"
    [Register ("APP_MMI_PLAY_PAUSE_TOGGLE")]
    public const sbyte AppMmiPlayPauseToggle = unchecked ((sbyte) unchecked (50));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='APP_MMI_STOP']"
    [Register ("APP_MMI_STOP")]
    public const sbyte AppMmiStop = unchecked ((sbyte) unchecked (51));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='USR_DEL_PAIRED_INFO']"
    [Register ("USR_DEL_PAIRED_INFO")]
    public const sbyte UsrDelPairedInfo = unchecked ((sbyte) unchecked (-29));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='USR_ENT_PAIRING']"
    [Register ("USR_ENT_PAIRING")]
    public const sbyte UsrEntPairing = unchecked ((sbyte) unchecked (3));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='USR_LINK_BACK']"
    [Register ("USR_LINK_BACK")]
    public const sbyte UsrLinkBack = unchecked ((sbyte) unchecked (7));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='USR_USER_POWER_OFF']"
    [Register ("USR_USER_POWER_OFF")]
    public const sbyte UsrUserPowerOff = unchecked ((sbyte) unchecked (2));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='USR_USER_POWER_ON']"
    [Register ("USR_USER_POWER_ON")]
    public const sbyte UsrUserPowerOn = unchecked ((sbyte) unchecked (1));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/field[@name='USR_VOICE_CMD']"
    [Register ("USR_VOICE_CMD")]
    public const sbyte UsrVoiceCmd = unchecked ((sbyte) unchecked (16));

    // Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='MMI_Commands_279']/constructor[@name='MMI_Commands_279' and count(parameter)=0]"
    [Register (".ctor", "()V", "")]
    public MMI_Commands_279 () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      // A set handle means a Java object is already bound to this peer, so a second one is not
      // created.
      if (Handle != IntPtr.Zero)
        return;

      // GetType() lets a managed subclass get a Java object of its own type; the argument list is
      // null because the Java constructor takes none.
      var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
      // The handle is stored before FinishCreateInstance, which may run the Java constructor, so
      // any call back into managed code during it finds this peer; the local reference becomes the
      // peer's own.
      SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
      _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
    }

    /// <summary>
    /// Declared last, but it is the type's only static initializer, so it runs before class_ref,
    /// the constructor or any other member can read it.
    /// </summary>
    static readonly JniPeerMembers _members = new XAPeerMembers ("com/velrovio/ota/cmd_const/MMI_Commands_279", typeof (MMI_Commands_279));
  }

  // Metadata.xml XPath class reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OPCODE']"
  [global::Android.Runtime.Register ("com/velrovio/ota/cmd_const/OPCODE", DoNotGenerateAcw=true)]
  public sealed partial class OPCODE : global::Java.Lang.Enum {
    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OPCODE']/field[@name='CRC16_Length']"
    [Register ("CRC16_Length")]
    public static Com.Velrovio.Ota.Cmd_const.OPCODE CRC16Length {
      get {
        // Each read fetches the static field from Java by its name and JNI type descriptor and
        // hands the returned local reference to the wrapper. Nothing is cached here, so every
        // access crosses into Java.
        return global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Cmd_const.OPCODE> (_members.StaticFields.GetObjectValue ("CRC16_Length.Lcom/velrovio/ota/cmd_const/OPCODE;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OPCODE']/field[@name='Customer_Defined_Version']"
    [Register ("Customer_Defined_Version")]
    public static Com.Velrovio.Ota.Cmd_const.OPCODE CustomerDefinedVersion {
      get {
        // Same fetch as CRC16Length; the Java field name Customer_Defined_Version keeps its
        // underscores, while the C# name drops them.
        return global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Cmd_const.OPCODE> (_members.StaticFields.GetObjectValue ("Customer_Defined_Version.Lcom/velrovio/ota/cmd_const/OPCODE;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OPCODE']/field[@name='Image_version']"
    [Register ("Image_version")]
    public static Com.Velrovio.Ota.Cmd_const.OPCODE ImageVersion {
      get {
        // The Java name is Image_version, and ValueOf needs that exact spelling, not ImageVersion.
        return global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Cmd_const.OPCODE> (_members.StaticFields.GetObjectValue ("Image_version.Lcom/velrovio/ota/cmd_const/OPCODE;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    internal static new IntPtr class_ref {
      get {
        // Class handle of the Java enum, for JNI calls in this assembly that need the class rather
        // than a constant.
        return _members.JniPeerType.PeerReference.Handle;
      }
    }

    /// <summary>
    /// The member table is tied to com/velrovio/ota/cmd_const/OPCODE, so calls made through
    /// Java.Lang.Enum resolve on the enum type.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public override global::Java.Interop.JniPeerMembers JniPeerMembers {
      get {
        // The same table serves the static properties, ValueOf, Values and every instance they
        // return.
        return _members;
      }
    }

    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
    protected override IntPtr ThresholdClass {
      get {
        // Class handle the runtime compares with an instance's type when picking dispatch; with
        // the class sealed, no managed subclass can differ from it.
        return _members.JniPeerType.PeerReference.Handle;
      }
    }

    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
    protected override global::System.Type ThresholdType {
      get {
        return _members.ManagedPeerType;
      }
    }

    /// <summary>
    /// Internal and with the class sealed, so code outside this assembly cannot construct an
    /// instance; constants come only from Java, through the static properties, ValueOf or Values.
    /// </summary>
    internal OPCODE (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

    public unsafe int Value {
      // Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OPCODE']/method[@name='getValue' and count(parameter)=0]"
      [Register ("getValue", "()I", "")]
      get {
        // Id is the method name plus the JNI signature: no arguments, int result.
        const string __id = "getValue.()I";
        // The class is sealed, so no managed override exists, and this invoke always dispatches to
        // getValue on the Java constant.
        return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OPCODE']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
    [Register ("valueOf", "(Ljava/lang/String;)Lcom/velrovio/ota/cmd_const/OPCODE;", "")]
    public static unsafe Com.Velrovio.Ota.Cmd_const.OPCODE ValueOf (string name)
    {
      // Java enum valueOf matches Java constant names exactly and case-sensitively:
      // ValueOf("CRC16_Length") returns the CRC16Length constant, while ValueOf("CRC16Length")
      // makes Java throw IllegalArgumentException.
      const string __id = "valueOf.(Ljava/lang/String;)Lcom/velrovio/ota/cmd_const/OPCODE;";
      // The name is copied into a new Java string, and its local reference must be deleted
      // afterwards, hence the finally.
      var native_name = Android.Runtime.JNIEnv.NewString (name);
      try {
        var __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (native_name);
        var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
        // The returned local reference is handed to the wrapper with TransferLocalRef, so it is
        // not deleted here.
        return global::Java.Lang.Object.GetObject<Com.Velrovio.Ota.Cmd_const.OPCODE> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
      } finally {
        // Runs even when valueOf throws, so a failed lookup does not leave the string's local
        // reference behind.
        Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OPCODE']/method[@name='values' and count(parameter)=0]"
    [Register ("values", "()[Lcom/velrovio/ota/cmd_const/OPCODE;", "")]
    public static unsafe Com.Velrovio.Ota.Cmd_const.OPCODE[] Values ()
    {
      // Signature means no arguments and an array of this enum as the result.
      const string __id = "values.()[Lcom/velrovio/ota/cmd_const/OPCODE;";
      // Calls Java's values(), which returns the constants in their Java declaration order. The
      // Java array is copied into a managed OPCODE[] of wrappers, and its local reference is
      // handed over for release, so changing the returned managed array does not affect later
      // calls.
      return (Com.Velrovio.Ota.Cmd_const.OPCODE[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (Com.Velrovio.Ota.Cmd_const.OPCODE));
    }

    /// <summary>
    /// Keyed on the enum's Java class; the StaticFields and StaticMethods calls above resolve their
    /// ids through it.
    /// </summary>
    static readonly JniPeerMembers _members = new XAPeerMembers ("com/velrovio/ota/cmd_const/OPCODE", typeof (OPCODE));
  }

  // Metadata.xml XPath class reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']"
  [global::Android.Runtime.Register ("com/velrovio/ota/cmd_const/OTA_Commands", DoNotGenerateAcw=true)]
  public partial class OTA_Commands : global::Java.Lang.Object {
    internal static new IntPtr class_ref {
      get {
        // Class handle for other code in this assembly; the first read triggers creation of
        // _members.
        return _members.JniPeerType.PeerReference.Handle;
      }
    }

    /// <summary>
    /// The member table binds inherited calls to com/velrovio/ota/cmd_const/OTA_Commands.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public override global::Java.Interop.JniPeerMembers JniPeerMembers {
      get {
        // Every instance returns this same static table.
        return _members;
      }
    }

    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
    protected override IntPtr ThresholdClass {
      get {
        // Class handle that the runtime compares, together with ThresholdType, against an
        // instance's actual type when choosing virtual or non-virtual dispatch.
        return _members.JniPeerType.PeerReference.Handle;
      }
    }

    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
    protected override global::System.Type ThresholdType {
      get {
        // Managed type matching ThresholdClass; a subclass's GetType() differs from it.
        return _members.ManagedPeerType;
      }
    }

    /// <summary>
    /// Wraps an existing Java reference without running a Java constructor. The OTA codes below run
    /// without gaps from 48 (CmdOtaMode) to 68 (CmdWriteMpDataById), with storage and frame codes
    /// at 34 to 37 and CmdEcho at -2, which is 254 as an unsigned byte. Several values repeat codes
    /// from MMI_Commands_279, for example 48 is CmdOtaMode here and AppMmiPlay there, so a byte
    /// alone does not show which set it belongs to.
    /// </summary>
    protected OTA_Commands (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_CALC_LOAD_REGION_CRC']"
    [Register ("CMD_CALC_LOAD_REGION_CRC")]
    public const sbyte CmdCalcLoadRegionCrc = unchecked ((sbyte) unchecked (56));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_CALC_LOAD_REGION_CRC32']"
    [Register ("CMD_CALC_LOAD_REGION_CRC32")]
    public const sbyte CmdCalcLoadRegionCrc32 = unchecked ((sbyte) unchecked (65));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_DELETE_AP_PAIRED_INFO']"
    [Register ("CMD_DELETE_AP_PAIRED_INFO")]
    public const sbyte CmdDeleteApPairedInfo = unchecked ((sbyte) unchecked (63));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_ECHO']"
    [Register ("CMD_ECHO")]
    public const sbyte CmdEcho = unchecked ((sbyte) unchecked (-2));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_ERASE_LOAD_REGION']"
    [Register ("CMD_ERASE_LOAD_REGION")]
    public const sbyte CmdEraseLoadRegion = unchecked ((sbyte) unchecked (53));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_FACTORY_RESET']"
    [Register ("CMD_FACTORY_RESET")]
    public const sbyte CmdFactoryReset = unchecked ((sbyte) unchecked (61));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_FACTORY_RESET_EXCEPT_CUSTOMER_DATA']"
    [Register ("CMD_FACTORY_RESET_EXCEPT_CUSTOMER_DATA")]
    public const sbyte CmdFactoryResetExceptCustomerData = unchecked ((sbyte) unchecked (62));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_GET_BATTERY']"
    [Register ("CMD_GET_BATTERY")]
    public const sbyte CmdGetBattery = unchecked ((sbyte) unchecked (49));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_GET_FILESYSTEM_TABLE']"
    [Register ("CMD_GET_FILESYSTEM_TABLE")]
    public const sbyte CmdGetFilesystemTable = unchecked ((sbyte) unchecked (59));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_GET_GRS_STATUS']"
    [Register ("CMD_GET_GRS_STATUS")]
    public const sbyte CmdGetGrsStatus = unchecked ((sbyte) unchecked (51));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_GET_IMAGE_VERSION']"
    [Register ("CMD_GET_IMAGE_VERSION")]
    public const sbyte CmdGetImageVersion = unchecked ((sbyte) unchecked (52));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_GET_RSSI']"
    [Register ("CMD_GET_RSSI")]
    public const sbyte CmdGetRssi = unchecked ((sbyte) unchecked (50));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_HANDOVER']"
    [Register ("CMD_HANDOVER")]
    public const sbyte CmdHandover = unchecked ((sbyte) unchecked (58));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_IOCTL']"
    [Register ("CMD_IOCTL")]
    public const sbyte CmdIoctl = unchecked ((sbyte) unchecked (37));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_LOAD_MORE']"
    [Register ("CMD_LOAD_MORE")]
    public const sbyte CmdLoadMore = unchecked ((sbyte) unchecked (55));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_MORE_FRAME']"
    [Register ("CMD_MORE_FRAME")]
    public const sbyte CmdMoreFrame = unchecked ((sbyte) unchecked (36));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_OTA_MODE']"
    [Register ("CMD_OTA_MODE")]
    public const sbyte CmdOtaMode = unchecked ((sbyte) unchecked (48));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_READ_CUST_INFO']"
    [Register ("CMD_READ_CUST_INFO")]
    public const sbyte CmdReadCustInfo = unchecked ((sbyte) unchecked (64));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_READ_MP_DATA_BY_ID']"
    [Register ("CMD_READ_MP_DATA_BY_ID")]
    public const sbyte CmdReadMpDataById = unchecked ((sbyte) unchecked (67));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_REBOOT']"
    [Register ("CMD_REBOOT")]
    public const sbyte CmdReboot = unchecked ((sbyte) unchecked (60));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_REBOOT_AND_POWERON']"
    [Register ("CMD_REBOOT_AND_POWERON")]
    public const sbyte CmdRebootAndPoweron = unchecked ((sbyte) unchecked (66));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_SET_LOAD_INFO']"
    [Register ("CMD_SET_LOAD_INFO")]
    public const sbyte CmdSetLoadInfo = unchecked ((sbyte) unchecked (54));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_STORAGE_READ']"
    [Register ("CMD_STORAGE_READ")]
    public const sbyte CmdStorageRead = unchecked ((sbyte) unchecked (35));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_STORAGE_WRITE']"
    [Register ("CMD_STORAGE_WRITE")]
    public const sbyte CmdStorageWrite = unchecked ((sbyte) unchecked (34));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_UPDATE']"
    [Register ("CMD_UPDATE")]
    public const sbyte CmdUpdate = unchecked ((sbyte) unchecked (57));

    // Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/field[@name='CMD_WRITE_MP_DATA_BY_ID']"
    [Register ("CMD_WRITE_MP_DATA_BY_ID")]
    public const sbyte CmdWriteMpDataById = unchecked ((sbyte) unchecked (68));

    // Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrovio.ota.cmd_const']/class[@name='OTA_Commands']/constructor[@name='OTA_Commands' and count(parameter)=0]"
    [Register (".ctor", "()V", "")]
    public OTA_Commands () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      // A set handle means a Java object is already bound to this peer, so construction stops
      // here.
      if (Handle != IntPtr.Zero)
        return;

      // GetType() lets a managed subclass get a Java object of its own type; the Java constructor
      // takes no arguments, hence null.
      var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
      // Stored before FinishCreateInstance, which may run the Java constructor, so a callback
      // during it already finds this peer.
      SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
      _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
    }

    /// <summary>
    /// The type's only static initializer, so it is ready before class_ref, the constructor or any
    /// inherited call reads it, even though it is declared last.
    /// </summary>
    static readonly JniPeerMembers _members = new XAPeerMembers ("com/velrovio/ota/cmd_const/OTA_Commands", typeof (OTA_Commands));
  }
}
