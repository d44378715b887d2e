namespace RENNONOR.Core.Localization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc. The neutral
    ///   (English) strings are in Localized.resx beside this file.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Localized {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENNONOR.Core.Localization.Localized", typeof(Localized).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active noise cancellation level.
        /// </summary>
        public static string ActiveNoiseCancellationLevel {
            get {
                return ResourceManager.GetString("ActiveNoiseCancellationLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active noise cancellation on/off.
        /// </summary>
        public static string ActiveNoiseCancellationOnOff {
            get {
                return ResourceManager.GetString("ActiveNoiseCancellationOnOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bass and treble boost.
        /// </summary>
        public static string BassAndTrebleBoost {
            get {
                return ResourceManager.GetString("BassAndTrebleBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bass boost.
        /// </summary>
        public static string BassBoost {
            get {
                return ResourceManager.GetString("BassBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bass boost levels.
        /// </summary>
        public static string BassBoostLevels {
            get {
                return ResourceManager.GetString("BassBoostLevels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bass boost volume.
        /// </summary>
        public static string BassBoostVolume {
            get {
                return ResourceManager.GetString("BassBoostVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to https://www.example.com/blog.
        /// </summary>
        public static string BlogLink {
            get {
                return ResourceManager.GetString("BlogLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bluetooth volume.
        /// </summary>
        public static string BluetoothVolume {
            get {
                return ResourceManager.GetString("BluetoothVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chat boost on/off.
        /// </summary>
        public static string ChatBoostOnOff {
            get {
                return ResourceManager.GetString("ChatBoostOnOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clarity.
        /// </summary>
        public static string Clarity {
            get {
                return ResourceManager.GetString("Clarity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm.
        /// </summary>
        public static string Confirm {
            get {
                return ResourceManager.GetString("Confirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Critical.
        /// </summary>
        public static string Critical {
            get {
                return ResourceManager.GetString("Critical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom.
        /// </summary>
        public static string Custom {
            get {
                return ResourceManager.GetString("Custom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cycle game presets.
        /// </summary>
        public static string CycleGamePresets {
            get {
                return ResourceManager.GetString("CycleGamePresets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Debug.
        /// </summary>
        public static string Debug {
            get {
                return ResourceManager.GetString("Debug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete this preset?.
        /// </summary>
        public static string DeleteAdvancedPresetConfirmationAlert {
            get {
                return ResourceManager.GetString("DeleteAdvancedPresetConfirmationAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Footsteps.
        /// </summary>
        public static string Footsteps {
            get {
                return ResourceManager.GetString("Footsteps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full.
        /// </summary>
        public static string Full {
            get {
                return ResourceManager.GetString("Full", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose what the headset's wheel and button do in PC mode and in console mode..
        /// </summary>
        public static string FunctionsRemappingTooltip {
            get {
                return ResourceManager.GetString("FunctionsRemappingTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Game and chat mix.
        /// </summary>
        public static string GameAndChatMix {
            get {
                return ResourceManager.GetString("GameAndChatMix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gunshots.
        /// </summary>
        public static string Gunshots {
            get {
                return ResourceManager.GetString("Gunshots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Info.
        /// </summary>
        public static string Info {
            get {
                return ResourceManager.GetString("Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Legacy.
        /// </summary>
        public static string Legacy {
            get {
                return ResourceManager.GetString("Legacy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mic monitor volume.
        /// </summary>
        public static string MicMonitorVolume {
            get {
                return ResourceManager.GetString("MicMonitorVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mic sensitivity.
        /// </summary>
        public static string MicSensitivity {
            get {
                return ResourceManager.GetString("MicSensitivity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multi-function.
        /// </summary>
        public static string MultiFunction {
            get {
                return ResourceManager.GetString("MultiFunction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No camera.
        /// </summary>
        public static string NoCamera {
            get {
                return ResourceManager.GetString("NoCamera", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Noise gate on/off.
        /// </summary>
        public static string NoiseGateOnOff {
            get {
                return ResourceManager.GetString("NoiseGateOnOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Noise gate volume.
        /// </summary>
        public static string NoiseGateVolume {
            get {
                return ResourceManager.GetString("NoiseGateVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Off.
        /// </summary>
        public static string Off {
            get {
                return ResourceManager.GetString("Off", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preset saved.
        /// </summary>
        public static string PresetSaved {
            get {
                return ResourceManager.GetString("PresetSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your preset was saved. You have now reached the maximum number of custom presets..
        /// </summary>
        public static string PresetsLimitReachedAlert {
            get {
                return ResourceManager.GetString("PresetsLimitReachedAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have reached the maximum number of custom presets. Delete one to save a new preset..
        /// </summary>
        public static string PresetsLimitReachedText {
            get {
                return ResourceManager.GetString("PresetsLimitReachedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your preset was saved successfully..
        /// </summary>
        public static string PresetsSavedSuccessfullyAlert {
            get {
                return ResourceManager.GetString("PresetsSavedSuccessfullyAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A preset with this name already exists. Please choose another name..
        /// </summary>
        public static string RepeatedNameAlert {
            get {
                return ResourceManager.GetString("RepeatedNameAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Signature sound.
        /// </summary>
        public static string SignatureSound {
            get {
                return ResourceManager.GetString("SignatureSound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Smooth.
        /// </summary>
        public static string Smooth {
            get {
                return ResourceManager.GetString("Smooth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Superhuman hearing volume.
        /// </summary>
        public static string SuperhumanHearingVolume {
            get {
                return ResourceManager.GetString("SuperhumanHearingVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to https://www.example.com/support/halo-p.
        /// </summary>
        public static string SupportLinkP {
            get {
                return ResourceManager.GetString("SupportLinkP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to https://www.example.com/support/halo-x.
        /// </summary>
        public static string SupportLinkX {
            get {
                return ResourceManager.GetString("SupportLinkX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tones.
        /// </summary>
        public static string Tones {
            get {
                return ResourceManager.GetString("Tones", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trace.
        /// </summary>
        public static string Trace {
            get {
                return ResourceManager.GetString("Trace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Treble boost level.
        /// </summary>
        public static string TrebleBoostLevel {
            get {
                return ResourceManager.GetString("TrebleBoostLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unsaved.
        /// </summary>
        public static string Unsaved {
            get {
                return ResourceManager.GetString("Unsaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vocal boost.
        /// </summary>
        public static string VocalBoost {
            get {
                return ResourceManager.GetString("VocalBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Voice prompts.
        /// </summary>
        public static string VoicePrompts {
            get {
                return ResourceManager.GetString("VoicePrompts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 10 minutes.
        /// </summary>
        public static string s10Minutes {
            get {
                return ResourceManager.GetString("s10Minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 minutes.
        /// </summary>
        public static string s20Minutes {
            get {
                return ResourceManager.GetString("s20Minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 30 minutes.
        /// </summary>
        public static string s30Minutes {
            get {
                return ResourceManager.GetString("s30Minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 5 minutes.
        /// </summary>
        public static string s5Minutes {
            get {
                return ResourceManager.GetString("s5Minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Volume.
        /// </summary>
        public static string Volume {
            get {
                return ResourceManager.GetString("Volume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mic mute.
        /// </summary>
        public static string MicMute {
            get {
                return ResourceManager.GetString("MicMute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Side tone volume.
        /// </summary>
        public static string SideToneVolume {
            get {
                return ResourceManager.GetString("SideToneVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chat mix dial.
        /// </summary>
        public static string ChatMixDial {
            get {
                return ResourceManager.GetString("ChatMixDial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Directional balance.
        /// </summary>
        public static string DirectionalBalance {
            get {
                return ResourceManager.GetString("DirectionalBalance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Noise gate off.
        /// </summary>
        public static string NoiseGateOff {
            get {
                return ResourceManager.GetString("NoiseGateOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Noise gate low.
        /// </summary>
        public static string NoiseGateLow {
            get {
                return ResourceManager.GetString("NoiseGateLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Noise gate high.
        /// </summary>
        public static string NoiseGateHigh {
            get {
                return ResourceManager.GetString("NoiseGateHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disabled.
        /// </summary>
        public static string Disabled {
            get {
                return ResourceManager.GetString("Disabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gain control 1.
        /// </summary>
        public static string GainControl1 {
            get {
                return ResourceManager.GetString("GainControl1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gain control 2.
        /// </summary>
        public static string GainControl2 {
            get {
                return ResourceManager.GetString("GainControl2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adaptive mix.
        /// </summary>
        public static string AdaptiveMix {
            get {
                return ResourceManager.GetString("AdaptiveMix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chat boost volume.
        /// </summary>
        public static string ChatBoostVolume {
            get {
                return ResourceManager.GetString("ChatBoostVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Voice monitoring volume.
        /// </summary>
        public static string VoiceMonitoringVolume {
            get {
                return ResourceManager.GetString("VoiceMonitoringVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Virtual surround.
        /// </summary>
        public static string VirtualSurround {
            get {
                return ResourceManager.GetString("VirtualSurround", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change mode.
        /// </summary>
        public static string ChangeMode {
            get {
                return ResourceManager.GetString("ChangeMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Voice monitoring on/off.
        /// </summary>
        public static string VoiceMonitoringOnOff {
            get {
                return ResourceManager.GetString("VoiceMonitoringOnOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Office.
        /// </summary>
        public static string Office {
            get {
                return ResourceManager.GetString("Office", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Escape.
        /// </summary>
        public static string Escape {
            get {
                return ResourceManager.GetString("Escape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Snitch.
        /// </summary>
        public static string Snitch {
            get {
                return ResourceManager.GetString("Snitch", resourceCulture);
            }
        }
    }
}
