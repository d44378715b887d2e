namespace RENNONOR.Presentation.Desktop.Localization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc. The neutral
    ///   (English) strings are in Localized.resx beside this file; Localized_en, Localized_es,
    ///   Localized_fr and Localized_it are the per-language classes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Localized {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Localized() 
        {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENNONOR.Presentation.Desktop.Localization.Localized", typeof(Localized).Assembly);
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
        ///   Looks up a localized string similar to About.
        /// </summary>
        public static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active chat.
        /// </summary>
        public static string ActiveChat {
            get {
                return ResourceManager.GetString("ActiveChat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audio Hub.
        /// </summary>
        public static string AppName {
            get {
                return ResourceManager.GetString("AppName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select one or more buttons or keys..
        /// </summary>
        public static string AssigningKeysText {
            get {
                return ResourceManager.GetString("AssigningKeysText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click a function, then press the keys you want to assign to it..
        /// </summary>
        public static string AssigningKeysTooltipText {
            get {
                return ResourceManager.GetString("AssigningKeysTooltipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click a function, then press the keys you want to assign to it..
        /// </summary>
        public static string AssigningKeysTooltipTextForMacOs {
            get {
                return ResourceManager.GetString("AssigningKeysTooltipTextForMacOs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 3D audio.
        /// </summary>
        public static string Audio3D {
            get {
                return ResourceManager.GetString("Audio3D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 3D audio personalization.
        /// </summary>
        public static string Audio3DPersonalization {
            get {
                return ResourceManager.GetString("Audio3DPersonalization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the camera used for head tracking..
        /// </summary>
        public static string AudioCameraDropdownTooltip {
            get {
                return ResourceManager.GetString("AudioCameraDropdownTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audio Hub.
        /// </summary>
        public static string AudioHub {
            get {
                return ResourceManager.GetString("AudioHub", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audio settings.
        /// </summary>
        public static string AudioSettings {
            get {
                return ResourceManager.GetString("AudioSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto shut-off.
        /// </summary>
        public static string AutoShutOff {
            get {
                return ResourceManager.GetString("AutoShutOff", resourceCulture);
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
        ///   Looks up a localized string similar to Keep the transmitter and the headset plugged in and do not close the app until the update has finished..
        /// </summary>
        public static string BeforeFWUpdateDescription {
            get {
                return ResourceManager.GetString("BeforeFWUpdateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Before you update.
        /// </summary>
        public static string BeforeFWUpdateSubTitle {
            get {
                return ResourceManager.GetString("BeforeFWUpdateSubTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bluetooth.
        /// </summary>
        public static string Bluetooth {
            get {
                return ResourceManager.GetString("Bluetooth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bold chat.
        /// </summary>
        public static string BoldChat {
            get {
                return ResourceManager.GetString("BoldChat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Button.
        /// </summary>
        public static string Button {
            get {
                return ResourceManager.GetString("Button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Camera.
        /// </summary>
        public static string Camera {
            get {
                return ResourceManager.GetString("Camera", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Car engine.
        /// </summary>
        public static string CarEngine {
            get {
                return ResourceManager.GetString("CarEngine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chat.
        /// </summary>
        public static string Chat {
            get {
                return ResourceManager.GetString("Chat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chat boost.
        /// </summary>
        public static string ChatBoost {
            get {
                return ResourceManager.GetString("ChatBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Makes the voices of your teammates easier to hear..
        /// </summary>
        public static string ChatBoostTooltip {
            get {
                return ResourceManager.GetString("ChatBoostTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equalizer for the chat audio..
        /// </summary>
        public static string ChatEQTooltip {
            get {
                return ResourceManager.GetString("ChatEQTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click to assign.
        /// </summary>
        public static string ClickToAssign {
            get {
                return ResourceManager.GetString("ClickToAssign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to cm.
        /// </summary>
        public static string cm {
            get {
                return ResourceManager.GetString("cm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connected.
        /// </summary>
        public static string Connected {
            get {
                return ResourceManager.GetString("Connected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connecting.
        /// </summary>
        public static string Connecting {
            get {
                return ResourceManager.GetString("Connecting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connect your headset to get started..
        /// </summary>
        public static string ConnectingDescription {
            get {
                return ResourceManager.GetString("ConnectingDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Console mode.
        /// </summary>
        public static string ConsoleMode {
            get {
                return ResourceManager.GetString("ConsoleMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to https://www.example.com/contact.
        /// </summary>
        public static string ContactUsLink {
            get {
                return ResourceManager.GetString("ContactUsLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current firmware version.
        /// </summary>
        public static string CurrentVersionFirmware {
            get {
                return ResourceManager.GetString("CurrentVersionFirmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Customize.
        /// </summary>
        public static string Customize {
            get {
                return ResourceManager.GetString("Customize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dagger.
        /// </summary>
        public static string Dagger {
            get {
                return ResourceManager.GetString("Dagger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dashboard.
        /// </summary>
        public static string Dashboard {
            get {
                return ResourceManager.GetString("Dashboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0.0.0.
        /// </summary>
        public static string DefaultVersion {
            get {
                return ResourceManager.GetString("DefaultVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diagnostic log.
        /// </summary>
        public static string DiagnosticLog {
            get {
                return ResourceManager.GetString("DiagnosticLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diagnostic settings.
        /// </summary>
        public static string DiagnosticSettings {
            get {
                return ResourceManager.GetString("DiagnosticSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dialog boost.
        /// </summary>
        public static string DialogBoost {
            get {
                return ResourceManager.GetString("DialogBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dimensions.
        /// </summary>
        public static string Dimensions {
            get {
                return ResourceManager.GetString("Dimensions", resourceCulture);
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
        ///   Looks up a localized string similar to Disconnected.
        /// </summary>
        public static string Disconnected {
            get {
                return ResourceManager.GetString("Disconnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to https://www.example.com/discord.
        /// </summary>
        public static string DiscordLink {
            get {
                return ResourceManager.GetString("DiscordLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click Yes to install the drivers your new devices need. Click No to go back to the dashboard..
        /// </summary>
        public static string DriverPopupDescription {
            get {
                return ResourceManager.GetString("DriverPopupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to install the drivers?.
        /// </summary>
        public static string DriverPopupQuestion {
            get {
                return ResourceManager.GetString("DriverPopupQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Driver installation.
        /// </summary>
        public static string DriverPopupTitle {
            get {
                return ResourceManager.GetString("DriverPopupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dynamic chat.
        /// </summary>
        public static string DynamicChat {
            get {
                return ResourceManager.GetString("DynamicChat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Press any key..
        /// </summary>
        public static string EnterTheKeyboardKey {
            get {
                return ResourceManager.GetString("EnterTheKeyboardKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adjust the {0} bands to create your own preset..
        /// </summary>
        public static string EqualizerInstruction {
            get {
                return ResourceManager.GetString("EqualizerInstruction", resourceCulture);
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
        ///   Looks up a localized string similar to Explosions.
        /// </summary>
        public static string Explosions {
            get {
                return ResourceManager.GetString("Explosions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to https://www.example.com/facebook.
        /// </summary>
        public static string FacebookLink {
            get {
                return ResourceManager.GetString("FacebookLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to https://www.example.com/faq.
        /// </summary>
        public static string FAQLink {
            get {
                return ResourceManager.GetString("FAQLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FAQs.
        /// </summary>
        public static string FAQs {
            get {
                return ResourceManager.GetString("FAQs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50%.
        /// </summary>
        public static string FiftyPercent {
            get {
                return ResourceManager.GetString("FiftyPercent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware.
        /// </summary>
        public static string Firmware {
            get {
                return ResourceManager.GetString("Firmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware.
        /// </summary>
        public static string FirmwareText {
            get {
                return ResourceManager.GetString("FirmwareText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware update.
        /// </summary>
        public static string FirmwareUpdate {
            get {
                return ResourceManager.GetString("FirmwareUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A firmware update is available..
        /// </summary>
        public static string FirmwareUpdateAvailableText {
            get {
                return ResourceManager.GetString("FirmwareUpdateAvailableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware update completed.
        /// </summary>
        public static string FirmwareUpdateCompleted {
            get {
                return ResourceManager.GetString("FirmwareUpdateCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your {0} is up to date..
        /// </summary>
        public static string FirmwareUpdateCompletedText {
            get {
                return ResourceManager.GetString("FirmwareUpdateCompletedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware version.
        /// </summary>
        public static string FirmwareVersion {
            get {
                return ResourceManager.GetString("FirmwareVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Footsteps boost.
        /// </summary>
        public static string FootStepsBoost {
            get {
                return ResourceManager.GetString("FootStepsBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Function.
        /// </summary>
        public static string Function {
            get {
                return ResourceManager.GetString("Function", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Functions remapping.
        /// </summary>
        public static string FunctionsRemapping {
            get {
                return ResourceManager.GetString("FunctionsRemapping", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The firmware update failed. Please try again..
        /// </summary>
        public static string FWUpdateGeneralError {
            get {
                return ResourceManager.GetString("FWUpdateGeneralError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No internet connection. Connect to the internet and try again..
        /// </summary>
        public static string FWUpdateInternetError {
            get {
                return ResourceManager.GetString("FWUpdateInternetError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The headset is not plugged in. Plug it in and try again..
        /// </summary>
        public static string FWUpdateRXNotPlugError {
            get {
                return ResourceManager.GetString("FWUpdateRXNotPlugError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A new firmware version is available for your {0}..
        /// </summary>
        public static string FWUpdateSubtitleDialog {
            get {
                return ResourceManager.GetString("FWUpdateSubtitleDialog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The transmitter is not plugged in. Plug it in and try again..
        /// </summary>
        public static string FWUpdateTXNotPlugError {
            get {
                return ResourceManager.GetString("FWUpdateTXNotPlugError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Game.
        /// </summary>
        public static string Game {
            get {
                return ResourceManager.GetString("Game", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Game bass boost.
        /// </summary>
        public static string GameBassBoost {
            get {
                return ResourceManager.GetString("GameBassBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Game dialog boost.
        /// </summary>
        public static string GameDialogBoost {
            get {
                return ResourceManager.GetString("GameDialogBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equalizer for the game audio..
        /// </summary>
        public static string GameEQTooltip {
            get {
                return ResourceManager.GetString("GameEQTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Game spatializer.
        /// </summary>
        public static string GameSpatializer {
            get {
                return ResourceManager.GetString("GameSpatializer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Game treble boost.
        /// </summary>
        public static string GameTrebleBoost {
            get {
                return ResourceManager.GetString("GameTrebleBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get connected.
        /// </summary>
        public static string GetConnected {
            get {
                return ResourceManager.GetString("GetConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gunshots boost.
        /// </summary>
        public static string GunShotsBoost {
            get {
                return ResourceManager.GetString("GunShotsBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Halo P.
        /// </summary>
        public static string HaloP {
            get {
                return ResourceManager.GetString("HaloP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Halo X.
        /// </summary>
        public static string HaloX {
            get {
                return ResourceManager.GetString("HaloX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Head circumference.
        /// </summary>
        public static string HeadCircumference {
            get {
                return ResourceManager.GetString("HeadCircumference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Measure around your head just above the ears..
        /// </summary>
        public static string HeadCircunferenceTooltip {
            get {
                return ResourceManager.GetString("HeadCircunferenceTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inter-aural arc.
        /// </summary>
        public static string HeadInterAuralArc {
            get {
                return ResourceManager.GetString("HeadInterAuralArc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Measure over the top of your head from one ear to the other..
        /// </summary>
        public static string HeadInterAuralTooltip {
            get {
                return ResourceManager.GetString("HeadInterAuralTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the function of the headset control..
        /// </summary>
        public static string HeadphoneFunctionDropdownTooltip {
            get {
                return ResourceManager.GetString("HeadphoneFunctionDropdownTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active noise cancellation.
        /// </summary>
        public static string HotkeyActiveNoiseCancellation {
            get {
                return ResourceManager.GetString("HotkeyActiveNoiseCancellation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This hotkey is already in use..
        /// </summary>
        public static string HotkeyAlreadyInUse {
            get {
                return ResourceManager.GetString("HotkeyAlreadyInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 3D audio.
        /// </summary>
        public static string HotkeyAudioThreeD {
            get {
                return ResourceManager.GetString("HotkeyAudioThreeD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chat boost.
        /// </summary>
        public static string HotkeyChatBoost {
            get {
                return ResourceManager.GetString("HotkeyChatBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Game bass boost.
        /// </summary>
        public static string HotkeyGameBassBoost {
            get {
                return ResourceManager.GetString("HotkeyGameBassBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Game dialog boost.
        /// </summary>
        public static string HotkeyGameDialogBoost {
            get {
                return ResourceManager.GetString("HotkeyGameDialogBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Game spatializer.
        /// </summary>
        public static string HotkeyGameSpatializer {
            get {
                return ResourceManager.GetString("HotkeyGameSpatializer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Game treble boost.
        /// </summary>
        public static string HotkeyGameTrebleBoost {
            get {
                return ResourceManager.GetString("HotkeyGameTrebleBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Master volume mute.
        /// </summary>
        public static string HotkeyMasterVolumeMute {
            get {
                return ResourceManager.GetString("HotkeyMasterVolumeMute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Microphone monitoring.
        /// </summary>
        public static string HotkeyMicrophoneMonitoring {
            get {
                return ResourceManager.GetString("HotkeyMicrophoneMonitoring", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Microphone mute.
        /// </summary>
        public static string HotkeyMicrophoneMute {
            get {
                return ResourceManager.GetString("HotkeyMicrophoneMute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Microphone noise gate.
        /// </summary>
        public static string HotkeyMicrophoneNoiseGate {
            get {
                return ResourceManager.GetString("HotkeyMicrophoneNoiseGate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hotkeys.
        /// </summary>
        public static string Hotkeys {
            get {
                return ResourceManager.GetString("Hotkeys", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Superhuman hearing.
        /// </summary>
        public static string HotkeySuperhumanHearing {
            get {
                return ResourceManager.GetString("HotkeySuperhumanHearing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 125.
        /// </summary>
        public static string Hz125 {
            get {
                return ResourceManager.GetString("Hz125", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 250.
        /// </summary>
        public static string Hz250 {
            get {
                return ResourceManager.GetString("Hz250", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 2K.
        /// </summary>
        public static string Hz2k {
            get {
                return ResourceManager.GetString("Hz2k", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 31.
        /// </summary>
        public static string Hz31 {
            get {
                return ResourceManager.GetString("Hz31", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 500.
        /// </summary>
        public static string Hz500 {
            get {
                return ResourceManager.GetString("Hz500", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 63.
        /// </summary>
        public static string Hz63 {
            get {
                return ResourceManager.GetString("Hz63", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 8K.
        /// </summary>
        public static string Hz8k {
            get {
                return ResourceManager.GetString("Hz8k", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1K.
        /// </summary>
        public static string Hzk1 {
            get {
                return ResourceManager.GetString("Hzk1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 16K.
        /// </summary>
        public static string Hzk16 {
            get {
                return ResourceManager.GetString("Hzk16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 4K.
        /// </summary>
        public static string Hzk4 {
            get {
                return ResourceManager.GetString("Hzk4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Important.
        /// </summary>
        public static string Important {
            get {
                return ResourceManager.GetString("Important", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An important firmware update is available for your {0}. Update now to keep using it..
        /// </summary>
        public static string ImportantTextFWUpdate {
            get {
                return ResourceManager.GetString("ImportantTextFWUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An important software update is available. Update now to keep using the app..
        /// </summary>
        public static string ImportantTextSWAlert {
            get {
                return ResourceManager.GetString("ImportantTextSWAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to inch.
        /// </summary>
        public static string inch {
            get {
                return ResourceManager.GetString("inch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to https://www.example.com/instagram.
        /// </summary>
        public static string InstagramLink {
            get {
                return ResourceManager.GetString("InstagramLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keys.
        /// </summary>
        public static string Keys {
            get {
                return ResourceManager.GetString("Keys", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Later.
        /// </summary>
        public static string Later {
            get {
                return ResourceManager.GetString("Later", resourceCulture);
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
        ///   Looks up a localized string similar to Levels.
        /// </summary>
        public static string Levels {
            get {
                return ResourceManager.GetString("Levels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log level.
        /// </summary>
        public static string LogLevel {
            get {
                return ResourceManager.GetString("LogLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Longbow.
        /// </summary>
        public static string Longbow {
            get {
                return ResourceManager.GetString("Longbow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Master volume.
        /// </summary>
        public static string MasterVolume {
            get {
                return ResourceManager.GetString("MasterVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Volume of everything you hear in the headset..
        /// </summary>
        public static string MasterVolumeTooltip {
            get {
                return ResourceManager.GetString("MasterVolumeTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mic.
        /// </summary>
        public static string Mic {
            get {
                return ResourceManager.GetString("Mic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equalizer for your microphone..
        /// </summary>
        public static string MicEQTooltip {
            get {
                return ResourceManager.GetString("MicEQTooltip", resourceCulture);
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
        ///   Looks up a localized string similar to Mic noise gate threshold.
        /// </summary>
        public static string MicNoiseGateThreshold {
            get {
                return ResourceManager.GetString("MicNoiseGateThreshold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Microphone.
        /// </summary>
        public static string Microphone {
            get {
                return ResourceManager.GetString("Microphone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Microphone EQ.
        /// </summary>
        public static string MicrophoneEQ {
            get {
                return ResourceManager.GetString("MicrophoneEQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Volume of your microphone..
        /// </summary>
        public static string MicrophoneVolumeTooltip {
            get {
                return ResourceManager.GetString("MicrophoneVolumeTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mic volume.
        /// </summary>
        public static string MicVolume {
            get {
                return ResourceManager.GetString("MicVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to -.
        /// </summary>
        public static string MinusSign {
            get {
                return ResourceManager.GetString("MinusSign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to minutes.
        /// </summary>
        public static string Minutes {
            get {
                return ResourceManager.GetString("Minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mix.
        /// </summary>
        public static string Mix {
            get {
                return ResourceManager.GetString("Mix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Turns 3D audio on or off..
        /// </summary>
        public static string Mix3DAudioTooltip {
            get {
                return ResourceManager.GetString("Mix3DAudioTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Game/chat mix.
        /// </summary>
        public static string MixGameChat {
            get {
                return ResourceManager.GetString("MixGameChat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Balance between the game audio and the chat audio..
        /// </summary>
        public static string MixGameTooltip {
            get {
                return ResourceManager.GetString("MixGameTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monitor volume.
        /// </summary>
        public static string MonitorVolume {
            get {
                return ResourceManager.GetString("MonitorVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to How loud you hear your own voice in the headset..
        /// </summary>
        public static string MonitorVolumeTooltip {
            get {
                return ResourceManager.GetString("MonitorVolumeTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Movie.
        /// </summary>
        public static string Movie {
            get {
                return ResourceManager.GetString("Movie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Music.
        /// </summary>
        public static string Music {
            get {
                return ResourceManager.GetString("Music", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mutes the master volume..
        /// </summary>
        public static string MutesMasterVolumeTooltip {
            get {
                return ResourceManager.GetString("MutesMasterVolumeTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A new firmware version is available..
        /// </summary>
        public static string NewVersionAvailableTextFirmware {
            get {
                return ResourceManager.GetString("NewVersionAvailableTextFirmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New firmware version details.
        /// </summary>
        public static string NewVersionDetailsFirmware {
            get {
                return ResourceManager.GetString("NewVersionDetailsFirmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New firmware version.
        /// </summary>
        public static string NewVersionFirmware {
            get {
                return ResourceManager.GetString("NewVersionFirmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A new firmware version is ready to install..
        /// </summary>
        public static string NewVersionTextFirmware {
            get {
                return ResourceManager.GetString("NewVersionTextFirmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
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
        ///   Looks up a localized string similar to No camera found.
        /// </summary>
        public static string NoCameraFound {
            get {
                return ResourceManager.GetString("NoCameraFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Noise gate threshold.
        /// </summary>
        public static string NoiseGateThreshold {
            get {
                return ResourceManager.GetString("NoiseGateThreshold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sounds below this level are not picked up by the microphone..
        /// </summary>
        public static string NoiseGateThresholdTooltip {
            get {
                return ResourceManager.GetString("NoiseGateThresholdTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A new firmware version is available for your {0}..
        /// </summary>
        public static string NormalTextFWUpdate {
            get {
                return ResourceManager.GetString("NormalTextFWUpdate", resourceCulture);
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
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On.
        /// </summary>
        public static string On {
            get {
                return ResourceManager.GetString("On", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Follow these steps to pair your headset with its transmitter..
        /// </summary>
        public static string PairingGuideDescription {
            get {
                return ResourceManager.GetString("PairingGuideDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pairing guide.
        /// </summary>
        public static string PairingGuideTitle {
            get {
                return ResourceManager.GetString("PairingGuideTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PC mode.
        /// </summary>
        public static string PCMode {
            get {
                return ResourceManager.GetString("PCMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PlayStation.
        /// </summary>
        public static string PlatformPlaystation {
            get {
                return ResourceManager.GetString("PlatformPlaystation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Xbox.
        /// </summary>
        public static string PlatformXbox {
            get {
                return ResourceManager.GetString("PlatformXbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Playing.
        /// </summary>
        public static string Playing {
            get {
                return ResourceManager.GetString("Playing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PlayStation mode.
        /// </summary>
        public static string PlayStationMode {
            get {
                return ResourceManager.GetString("PlayStationMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please connect a camera..
        /// </summary>
        public static string PleaseConnectCamera {
            get {
                return ResourceManager.GetString("PleaseConnectCamera", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to +.
        /// </summary>
        public static string PlusSign {
            get {
                return ResourceManager.GetString("PlusSign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Presets.
        /// </summary>
        public static string Presets {
            get {
                return ResourceManager.GetString("Presets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preview.
        /// </summary>
        public static string Preview {
            get {
                return ResourceManager.GetString("Preview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Privacy policy.
        /// </summary>
        public static string PrivacyPolicy {
            get {
                return ResourceManager.GetString("PrivacyPolicy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to https://www.example.com/privacy.
        /// </summary>
        public static string PrivacyPolicyLink {
            get {
                return ResourceManager.GetString("PrivacyPolicyLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Read more.
        /// </summary>
        public static string ReadMore {
            get {
                return ResourceManager.GetString("ReadMore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record.
        /// </summary>
        public static string Record {
            get {
                return ResourceManager.GetString("Record", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recording.
        /// </summary>
        public static string Recording {
            get {
                return ResourceManager.GetString("Recording", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recovery mode.
        /// </summary>
        public static string RecoveryMode {
            get {
                return ResourceManager.GetString("RecoveryMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The headset is in recovery mode..
        /// </summary>
        public static string RecoveryModeRxDescription {
            get {
                return ResourceManager.GetString("RecoveryModeRxDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keep the headset plugged in and update its firmware to recover it..
        /// </summary>
        public static string RecoveryModeRxInstructions {
            get {
                return ResourceManager.GetString("RecoveryModeRxInstructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The transmitter is in recovery mode..
        /// </summary>
        public static string RecoveryModeTxDescription {
            get {
                return ResourceManager.GetString("RecoveryModeTxDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keep the transmitter plugged in and update its firmware to recover it..
        /// </summary>
        public static string RecoveryModeTxInstructions {
            get {
                return ResourceManager.GetString("RecoveryModeTxInstructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset TX.
        /// </summary>
        public static string ResetTX {
            get {
                return ResourceManager.GetString("ResetTX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore.
        /// </summary>
        public static string Restore {
            get {
                return ResourceManager.GetString("Restore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restores all settings to their defaults..
        /// </summary>
        public static string RestoreSettingToottip {
            get {
                return ResourceManager.GetString("RestoreSettingToottip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your settings will be restored to their original configuration..
        /// </summary>
        public static string RestoreText {
            get {
                return ResourceManager.GetString("RestoreText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rumble.
        /// </summary>
        public static string Rumble {
            get {
                return ResourceManager.GetString("Rumble", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Run mode.
        /// </summary>
        public static string RunMode {
            get {
                return ResourceManager.GetString("RunMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rx.
        /// </summary>
        public static string Rx {
            get {
                return ResourceManager.GetString("Rx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save new preset.
        /// </summary>
        public static string SaveNewPreset {
            get {
                return ResourceManager.GetString("SaveNewPreset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send logs now.
        /// </summary>
        public static string SendLogNow {
            get {
                return ResourceManager.GetString("SendLogNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Settings.
        /// </summary>
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software update.
        /// </summary>
        public static string SoftwareUpdate {
            get {
                return ResourceManager.GetString("SoftwareUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A new version of the software is available..
        /// </summary>
        public static string SoftwareUpdateSubtitleDialog {
            get {
                return ResourceManager.GetString("SoftwareUpdateSubtitleDialog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record a short test to hear how your microphone sounds..
        /// </summary>
        public static string StartTestRecordingTooltip {
            get {
                return ResourceManager.GetString("StartTestRecordingTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Superhuman hearing.
        /// </summary>
        public static string SuperhumanHearing {
            get {
                return ResourceManager.GetString("SuperhumanHearing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Makes quiet game sounds such as footsteps easier to hear..
        /// </summary>
        public static string SuperhumanHearingTooltip {
            get {
                return ResourceManager.GetString("SuperhumanHearingTooltip", resourceCulture);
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
        ///   Looks up a localized string similar to Your transmitter is in {0}. Switch it to PC mode to use the app..
        /// </summary>
        public static string SwitchToPCModeText {
            get {
                return ResourceManager.GetString("SwitchToPCModeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch to PC mode.
        /// </summary>
        public static string SwitchToPcModeTitle {
            get {
                return ResourceManager.GetString("SwitchToPcModeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No internet connection. Connect to the internet and try again..
        /// </summary>
        public static string SWUpdateInternetError {
            get {
                return ResourceManager.GetString("SWUpdateInternetError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tech support.
        /// </summary>
        public static string TechSupport {
            get {
                return ResourceManager.GetString("TechSupport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to https://www.example.com/support.
        /// </summary>
        public static string TechSupportLink {
            get {
                return ResourceManager.GetString("TechSupportLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tooltips.
        /// </summary>
        public static string ToolTips {
            get {
                return ResourceManager.GetString("ToolTips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tooltips.
        /// </summary>
        public static string TooltipsWithoutSpace {
            get {
                return ResourceManager.GetString("TooltipsWithoutSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Treble boost.
        /// </summary>
        public static string TrebleBoost {
            get {
                return ResourceManager.GetString("TrebleBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Try again.
        /// </summary>
        public static string TryAgain {
            get {
                return ResourceManager.GetString("TryAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to https://www.example.com/twitter.
        /// </summary>
        public static string TwitterLink {
            get {
                return ResourceManager.GetString("TwitterLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tx.
        /// </summary>
        public static string Tx {
            get {
                return ResourceManager.GetString("Tx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have unsaved changes. Do you want to save them?.
        /// </summary>
        public static string UnsaveChangesBody {
            get {
                return ResourceManager.GetString("UnsaveChangesBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unsaved changes.
        /// </summary>
        public static string UnsaveChangesTitle {
            get {
                return ResourceManager.GetString("UnsaveChangesTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update.
        /// </summary>
        public static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update available.
        /// </summary>
        public static string UpdateAvailable {
            get {
                return ResourceManager.GetString("UpdateAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update firmware.
        /// </summary>
        public static string UpdateFirmware {
            get {
                return ResourceManager.GetString("UpdateFirmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update now.
        /// </summary>
        public static string UpdateNow {
            get {
                return ResourceManager.GetString("UpdateNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update.
        /// </summary>
        public static string UpdateText {
            get {
                return ResourceManager.GetString("UpdateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Up to date.
        /// </summary>
        public static string UpToDate {
            get {
                return ResourceManager.GetString("UpToDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to v.
        /// </summary>
        public static string v {
            get {
                return ResourceManager.GetString("v", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vocals.
        /// </summary>
        public static string Vocals {
            get {
                return ResourceManager.GetString("Vocals", resourceCulture);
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
        ///   Looks up a localized string similar to Welcome to.
        /// </summary>
        public static string WelcomeTo {
            get {
                return ResourceManager.GetString("WelcomeTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wheel.
        /// </summary>
        public static string Wheel {
            get {
                return ResourceManager.GetString("Wheel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wind and leaves.
        /// </summary>
        public static string WindAndLeaves {
            get {
                return ResourceManager.GetString("WindAndLeaves", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Xbox mode.
        /// </summary>
        public static string XboxMode {
            get {
                return ResourceManager.GetString("XboxMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to https://www.example.com/youtube.
        /// </summary>
        public static string YoutubeLink {
            get {
                return ResourceManager.GetString("YoutubeLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0.
        /// </summary>
        public static string Zero {
            get {
                return ResourceManager.GetString("Zero", resourceCulture);
            }
        }
    }
}
