namespace RENNONOR.Presentation.Desktop.Localization {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Localized_es {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Localized_es() 
        {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENNONOR.Presentation.Desktop.Localization.Localized.es", typeof(Localized_es).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AssigningKeys {
            get {
                return ResourceManager.GetString("AssigningKeys", resourceCulture);
            }
        }
        
        internal static string AssigningKeysText {
            get {
                return ResourceManager.GetString("AssigningKeysText", resourceCulture);
            }
        }
        
        internal static string AudioSettings {
            get {
                return ResourceManager.GetString("AudioSettings", resourceCulture);
            }
        }
        
        internal static string Audio3D {
            get {
                return ResourceManager.GetString("Audio3D", resourceCulture);
            }
        }
        
        internal static string Audio3DPersonalization {
            get {
                return ResourceManager.GetString("Audio3DPersonalization", resourceCulture);
            }
        }
        
        internal static string AutoShutOff {
            get {
                return ResourceManager.GetString("AutoShutOff", resourceCulture);
            }
        }
        
        internal static string BassBoost {
            get {
                return ResourceManager.GetString("BassBoost", resourceCulture);
            }
        }
        
        internal static string Camera {
            get {
                return ResourceManager.GetString("Camera", resourceCulture);
            }
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        internal static string ChatBoost {
            get {
                return ResourceManager.GetString("ChatBoost", resourceCulture);
            }
        }
        
        internal static string ChatEQ {
            get {
                return ResourceManager.GetString("ChatEQ", resourceCulture);
            }
        }
        
        internal static string ChatPresets {
            get {
                return ResourceManager.GetString("ChatPresets", resourceCulture);
            }
        }
        
        internal static string ClickToAssign {
            get {
                return ResourceManager.GetString("ClickToAssign", resourceCulture);
            }
        }
        
        internal static string Connected {
            get {
                return ResourceManager.GetString("Connected", resourceCulture);
            }
        }
        
        internal static string Dashboard {
            get {
                return ResourceManager.GetString("Dashboard", resourceCulture);
            }
        }
        
        internal static string DiagnosticLog {
            get {
                return ResourceManager.GetString("DiagnosticLog", resourceCulture);
            }
        }
        
        internal static string DiagnosticSettings {
            get {
                return ResourceManager.GetString("DiagnosticSettings", resourceCulture);
            }
        }
        
        internal static string DialogBoost {
            get {
                return ResourceManager.GetString("DialogBoost", resourceCulture);
            }
        }
        
        internal static string DriverPopupDescription {
            get {
                return ResourceManager.GetString("DriverPopupDescription", resourceCulture);
            }
        }
        
        internal static string DriverPopupQuestion {
            get {
                return ResourceManager.GetString("DriverPopupQuestion", resourceCulture);
            }
        }
        
        internal static string DriverPopupTitle {
            get {
                return ResourceManager.GetString("DriverPopupTitle", resourceCulture);
            }
        }
        
        internal static string EnterTheKeyboardKey {
            get {
                return ResourceManager.GetString("EnterTheKeyboardKey", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdate {
            get {
                return ResourceManager.GetString("FirmwareUpdate", resourceCulture);
            }
        }
        
        internal static string FirmwareVersion {
            get {
                return ResourceManager.GetString("FirmwareVersion", resourceCulture);
            }
        }
        
        internal static string Function {
            get {
                return ResourceManager.GetString("Function", resourceCulture);
            }
        }
        
        internal static string Gain {
            get {
                return ResourceManager.GetString("Gain", resourceCulture);
            }
        }
        
        internal static string Game {
            get {
                return ResourceManager.GetString("Game", resourceCulture);
            }
        }
        
        internal static string GameBassBoost {
            get {
                return ResourceManager.GetString("GameBassBoost", resourceCulture);
            }
        }
        
        internal static string GameDialogLevel {
            get {
                return ResourceManager.GetString("GameDialogLevel", resourceCulture);
            }
        }
        
        internal static string GameEQ {
            get {
                return ResourceManager.GetString("GameEQ", resourceCulture);
            }
        }
        
        internal static string GamePreset {
            get {
                return ResourceManager.GetString("GamePreset", resourceCulture);
            }
        }
        
        internal static string GameSpatializer {
            get {
                return ResourceManager.GetString("GameSpatializer", resourceCulture);
            }
        }
        
        internal static string GameTrebelBoost {
            get {
                return ResourceManager.GetString("GameTrebelBoost", resourceCulture);
            }
        }
        
        internal static string GlobalPresets {
            get {
                return ResourceManager.GetString("GlobalPresets", resourceCulture);
            }
        }
        
        internal static string HeadCircumference {
            get {
                return ResourceManager.GetString("HeadCircumference", resourceCulture);
            }
        }
        
        internal static string HeadInterAuralArc {
            get {
                return ResourceManager.GetString("HeadInterAuralArc", resourceCulture);
            }
        }
        
        internal static string Headtracking {
            get {
                return ResourceManager.GetString("Headtracking", resourceCulture);
            }
        }
        
        internal static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        internal static string HotkeyAlreadyInUse {
            get {
                return ResourceManager.GetString("HotkeyAlreadyInUse", resourceCulture);
            }
        }
        
        internal static string HotkeyAudioehreeD {
            get {
                return ResourceManager.GetString("HotkeyAudioehreeD", resourceCulture);
            }
        }
        
        internal static string HotkeyChatBoost {
            get {
                return ResourceManager.GetString("HotkeyChatBoost", resourceCulture);
            }
        }
        
        internal static string HotkeyGameBassBoost {
            get {
                return ResourceManager.GetString("HotkeyGameBassBoost", resourceCulture);
            }
        }
        
        internal static string HotkeyGameDialogBoost {
            get {
                return ResourceManager.GetString("HotkeyGameDialogBoost", resourceCulture);
            }
        }
        
        internal static string HotkeyGameSpatializer {
            get {
                return ResourceManager.GetString("HotkeyGameSpatializer", resourceCulture);
            }
        }
        
        internal static string HotkeyGameTrebleBoost {
            get {
                return ResourceManager.GetString("HotkeyGameTrebleBoost", resourceCulture);
            }
        }
        
        internal static string HotkeyMasterVolumeMute {
            get {
                return ResourceManager.GetString("HotkeyMasterVolumeMute", resourceCulture);
            }
        }
        
        internal static string HotkeyMicrophoneMonitoring {
            get {
                return ResourceManager.GetString("HotkeyMicrophoneMonitoring", resourceCulture);
            }
        }
        
        internal static string HotkeyMicrophoneMute {
            get {
                return ResourceManager.GetString("HotkeyMicrophoneMute", resourceCulture);
            }
        }
        
        internal static string HotkeyMicrophoneNoiseGate {
            get {
                return ResourceManager.GetString("HotkeyMicrophoneNoiseGate", resourceCulture);
            }
        }
        
        internal static string HotkeySuperhumanHearing {
            get {
                return ResourceManager.GetString("HotkeySuperhumanHearing", resourceCulture);
            }
        }
        
        internal static string Hotkeys {
            get {
                return ResourceManager.GetString("Hotkeys", resourceCulture);
            }
        }
        
        internal static string Keys {
            get {
                return ResourceManager.GetString("Keys", resourceCulture);
            }
        }
        
        internal static string Level {
            get {
                return ResourceManager.GetString("Level", resourceCulture);
            }
        }
        
        internal static string LogLevel {
            get {
                return ResourceManager.GetString("LogLevel", resourceCulture);
            }
        }
        
        internal static string Macro {
            get {
                return ResourceManager.GetString("Macro", resourceCulture);
            }
        }
        
        internal static string MasterMute {
            get {
                return ResourceManager.GetString("MasterMute", resourceCulture);
            }
        }
        
        internal static string MasterVolume {
            get {
                return ResourceManager.GetString("MasterVolume", resourceCulture);
            }
        }
        
        internal static string MicMute {
            get {
                return ResourceManager.GetString("MicMute", resourceCulture);
            }
        }
        
        internal static string MicPresets {
            get {
                return ResourceManager.GetString("MicPresets", resourceCulture);
            }
        }
        
        internal static string Microphone {
            get {
                return ResourceManager.GetString("Microphone", resourceCulture);
            }
        }
        
        internal static string MonitorVolume {
            get {
                return ResourceManager.GetString("MonitorVolume", resourceCulture);
            }
        }
        
        internal static string NoiseGate {
            get {
                return ResourceManager.GetString("NoiseGate", resourceCulture);
            }
        }
        
        internal static string NoiseGateThreshold {
            get {
                return ResourceManager.GetString("NoiseGateThreshold", resourceCulture);
            }
        }
        
        internal static string On {
            get {
                return ResourceManager.GetString("On", resourceCulture);
            }
        }
        
        internal static string OutputDevices {
            get {
                return ResourceManager.GetString("OutputDevices", resourceCulture);
            }
        }
        
        internal static string Playing {
            get {
                return ResourceManager.GetString("Playing", resourceCulture);
            }
        }
        
        internal static string Presets {
            get {
                return ResourceManager.GetString("Presets", resourceCulture);
            }
        }
        
        internal static string Preview {
            get {
                return ResourceManager.GetString("Preview", resourceCulture);
            }
        }
        
        internal static string Record {
            get {
                return ResourceManager.GetString("Record", resourceCulture);
            }
        }
        
        internal static string Recording {
            get {
                return ResourceManager.GetString("Recording", resourceCulture);
            }
        }
        
        internal static string ResetEQ {
            get {
                return ResourceManager.GetString("ResetEQ", resourceCulture);
            }
        }
        
        internal static string Restore {
            get {
                return ResourceManager.GetString("Restore", resourceCulture);
            }
        }
        
        internal static string RestoreText {
            get {
                return ResourceManager.GetString("RestoreText", resourceCulture);
            }
        }
        
        internal static string Rumble {
            get {
                return ResourceManager.GetString("Rumble", resourceCulture);
            }
        }
        
        internal static string RunMode {
            get {
                return ResourceManager.GetString("RunMode", resourceCulture);
            }
        }
        
        internal static string SendLogNow {
            get {
                return ResourceManager.GetString("SendLogNow", resourceCulture);
            }
        }
        
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        internal static string SuperhumanHearing {
            get {
                return ResourceManager.GetString("SuperhumanHearing", resourceCulture);
            }
        }
        
        internal static string ToolTips {
            get {
                return ResourceManager.GetString("ToolTips", resourceCulture);
            }
        }
        
        internal static string TrebleBoost {
            get {
                return ResourceManager.GetString("TrebleBoost", resourceCulture);
            }
        }
        
        internal static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        internal static string UpdateFirmware {
            get {
                return ResourceManager.GetString("UpdateFirmware", resourceCulture);
            }
        }

        internal static string VariableMicMonitoring {
            get {
                return ResourceManager.GetString("VariableMicMonitoring", resourceCulture);
            }
        }
        
        internal static string Volume {
            get {
                return ResourceManager.GetString("Volume", resourceCulture);
            }
        }
        
        internal static string Mix {
            get {
                return ResourceManager.GetString("Mix", resourceCulture);
            }
        }
        
        internal static string Chat {
            get {
                return ResourceManager.GetString("Chat", resourceCulture);
            }
        }

        internal static string AdvancedAudio {
            get {
                return ResourceManager.GetString("AdvancedAudio", resourceCulture);
            }
        }
    }
}
