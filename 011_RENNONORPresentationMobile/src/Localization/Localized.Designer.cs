namespace RENNONOR.Presentation.Mobile.Localization {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENNONOR.Presentation.Mobile.Localization.Localized", typeof(Localized).Assembly);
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
        ///   Looks up a localized string similar to Add custom EQ.
        /// </summary>
        public static string AddCustomEQ {
            get {
                return ResourceManager.GetString("AddCustomEQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add screenshot.
        /// </summary>
        public static string AddScreenshot {
            get {
                return ResourceManager.GetString("AddScreenshot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allow Bluetooth access.
        /// </summary>
        public static string AllowBluetoothAccess {
            get {
                return ResourceManager.GetString("AllowBluetoothAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to App version.
        /// </summary>
        public static string AppVersion {
            get {
                return ResourceManager.GetString("AppVersion", resourceCulture);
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
        ///   Looks up a localized string similar to Bass.
        /// </summary>
        public static string Bass {
            get {
                return ResourceManager.GetString("Bass", resourceCulture);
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
        ///   Looks up a localized string similar to Battery status.
        /// </summary>
        public static string BatteryStatus {
            get {
                return ResourceManager.GetString("BatteryStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bluetooth is required to use this app..
        /// </summary>
        public static string BluetoothRequired {
            get {
                return ResourceManager.GetString("BluetoothRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bluetooth settings.
        /// </summary>
        public static string BluetoothSettings {
            get {
                return ResourceManager.GetString("BluetoothSettings", resourceCulture);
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
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Case LED battery.
        /// </summary>
        public static string CaseLedBattery {
            get {
                return ResourceManager.GetString("CaseLedBattery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chat volume.
        /// </summary>
        public static string ChatVolume {
            get {
                return ResourceManager.GetString("ChatVolume", resourceCulture);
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
        ///   Looks up a localized string similar to Comment.
        /// </summary>
        public static string Comment {
            get {
                return ResourceManager.GetString("Comment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configuration.
        /// </summary>
        public static string Configuration {
            get {
                return ResourceManager.GetString("Configuration", resourceCulture);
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
        ///   Looks up a localized string similar to Connecting....
        /// </summary>
        public static string Connecting {
            get {
                return ResourceManager.GetString("Connecting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connection error.
        /// </summary>
        public static string ConnectionError {
            get {
                return ResourceManager.GetString("ConnectionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contact us.
        /// </summary>
        public static string ContactUs {
            get {
                return ResourceManager.GetString("ContactUs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We could not find your device..
        /// </summary>
        public static string CouldNotFindDeviceError {
            get {
                return ResourceManager.GetString("CouldNotFindDeviceError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom EQ.
        /// </summary>
        public static string CustomEQ {
            get {
                return ResourceManager.GetString("CustomEQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom name.
        /// </summary>
        public static string CustomName {
            get {
                return ResourceManager.GetString("CustomName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Development.
        /// </summary>
        public static string Development {
            get {
                return ResourceManager.GetString("Development", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make sure your device is on, charged and close to your phone..
        /// </summary>
        public static string DeviceNotFound {
            get {
                return ResourceManager.GetString("DeviceNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diagnostic.
        /// </summary>
        public static string Diagnostic {
            get {
                return ResourceManager.GetString("Diagnostic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dialog.
        /// </summary>
        public static string Dialog {
            get {
                return ResourceManager.GetString("Dialog", resourceCulture);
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
        ///   Looks up a localized string similar to Dismiss.
        /// </summary>
        public static string Dismiss {
            get {
                return ResourceManager.GetString("Dismiss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Done.
        /// </summary>
        public static string Done {
            get {
                return ResourceManager.GetString("Done", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do not close the charging case or the app during the update..
        /// </summary>
        public static string DoNotCloseCaseOrApp {
            get {
                return ResourceManager.GetString("DoNotCloseCaseOrApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do not disconnect the transmitter during the update..
        /// </summary>
        public static string DoNotDisconnectTXWarning {
            get {
                return ResourceManager.GetString("DoNotDisconnectTXWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Don't show again.
        /// </summary>
        public static string DontShowAgain {
            get {
                return ResourceManager.GetString("DontShowAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Double tap.
        /// </summary>
        public static string DoubleTap {
            get {
                return ResourceManager.GetString("DoubleTap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your Elite 800 works with the Audio Hub app. Get it from Google Play to set up and update your headset..
        /// </summary>
        public static string DroidE800Update {
            get {
                return ResourceManager.GetString("DroidE800Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To find your headset over Bluetooth, the app needs the location permission. Your location is not used for anything else..
        /// </summary>
        public static string DroidInformativeLocationPermission {
            get {
                return ResourceManager.GetString("DroidInformativeLocationPermission", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elite 800.
        /// </summary>
        public static string Elite800 {
            get {
                return ResourceManager.GetString("Elite800", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable shake to log.
        /// </summary>
        public static string EnableShake {
            get {
                return ResourceManager.GetString("EnableShake", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enjoying {0}?.
        /// </summary>
        public static string EnjoyingAudioHub {
            get {
                return ResourceManager.GetString("EnjoyingAudioHub", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EQ preset.
        /// </summary>
        public static string EQPreset {
            get {
                return ResourceManager.GetString("EQPreset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equalizer.
        /// </summary>
        public static string Equalizer {
            get {
                return ResourceManager.GetString("Equalizer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FAQ.
        /// </summary>
        public static string FAQ {
            get {
                return ResourceManager.GetString("FAQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Help us improve.
        /// </summary>
        public static string FeedbackImprove {
            get {
                return ResourceManager.GetString("FeedbackImprove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tell us what we can do better..
        /// </summary>
        public static string FeedbackImproveMessage {
            get {
                return ResourceManager.GetString("FeedbackImproveMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your feedback has been submitted..
        /// </summary>
        public static string FeedbackSumitted {
            get {
                return ResourceManager.GetString("FeedbackSumitted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Feedback type.
        /// </summary>
        public static string FeedbackType {
            get {
                return ResourceManager.GetString("FeedbackType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connectivity issue.
        /// </summary>
        public static string FeedbackType_Connectivity_Issue {
            get {
                return ResourceManager.GetString("FeedbackType_Connectivity_Issue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other.
        /// </summary>
        public static string FeedbackType_Other {
            get {
                return ResourceManager.GetString("FeedbackType_Other", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report a bug.
        /// </summary>
        public static string FeedbackType_Report_Bug {
            get {
                return ResourceManager.GetString("FeedbackType_Report_Bug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suggestion.
        /// </summary>
        public static string FeedbackType_Suggestion {
            get {
                return ResourceManager.GetString("FeedbackType_Suggestion", resourceCulture);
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
        ///   Looks up a localized string similar to A new firmware version is available for your device. Update it to get the latest improvements..
        /// </summary>
        public static string FirmwareUpdateAvailableBody {
            get {
                return ResourceManager.GetString("FirmwareUpdateAvailableBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware update available.
        /// </summary>
        public static string FirmwareUpdateAvailableTitle {
            get {
                return ResourceManager.GetString("FirmwareUpdateAvailableTitle", resourceCulture);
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
        ///   Looks up a localized string similar to Connecting to your device....
        /// </summary>
        public static string FirmwareUpdateConnectingDevice {
            get {
                return ResourceManager.GetString("FirmwareUpdateConnectingDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keep your earbuds charged and close to your phone, then try again..
        /// </summary>
        public static string FirmwareUpdateErrorInstructions {
            get {
                return ResourceManager.GetString("FirmwareUpdateErrorInstructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The firmware update failed..
        /// </summary>
        public static string FirmwareUpdateErrorWarning {
            get {
                return ResourceManager.GetString("FirmwareUpdateErrorWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keep your earbuds in the open charging case, close to your phone, until the update is done..
        /// </summary>
        public static string FirmwareUpdateIntructions {
            get {
                return ResourceManager.GetString("FirmwareUpdateIntructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your earbuds are up to date..
        /// </summary>
        public static string FirmwareUpdateIntructionsComplete {
            get {
                return ResourceManager.GetString("FirmwareUpdateIntructionsComplete", resourceCulture);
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
        ///   Looks up a localized string similar to First LED.
        /// </summary>
        public static string FirstLed {
            get {
                return ResourceManager.GetString("FirstLed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Functions.
        /// </summary>
        public static string Functions {
            get {
                return ResourceManager.GetString("Functions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Game mode.
        /// </summary>
        public static string GameMode {
            get {
                return ResourceManager.GetString("GameMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Game volume.
        /// </summary>
        public static string GameVolume {
            get {
                return ResourceManager.GetString("GameVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Game volume level.
        /// </summary>
        public static string GameVolumeLevel {
            get {
                return ResourceManager.GetString("GameVolumeLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to https://www.example.com/audiohub.
        /// </summary>
        public static string GetAudioHubLink {
            get {
                return ResourceManager.GetString("GetAudioHubLink", resourceCulture);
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
        ///   Looks up a localized string similar to Get support.
        /// </summary>
        public static string GetSupport {
            get {
                return ResourceManager.GetString("GetSupport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        public static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hold 2 seconds.
        /// </summary>
        public static string HoldSeconds {
            get {
                return ResourceManager.GetString("HoldSeconds", resourceCulture);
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
        ///   Looks up a localized string similar to The battery of an earbud is too low for a firmware update. Charge both earbuds and try again..
        /// </summary>
        public static string ImportantUpdateText {
            get {
                return ResourceManager.GetString("ImportantUpdateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Installing update....
        /// </summary>
        public static string InstallingUpdate {
            get {
                return ResourceManager.GetString("InstallingUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No internet connection. Connect to the internet and try again..
        /// </summary>
        public static string InternetConnection {
            get {
                return ResourceManager.GetString("InternetConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your Elite 800 works with the Audio Hub app. Get it from the App Store to set up and update your headset..
        /// </summary>
        public static string iOSE800Update {
            get {
                return ResourceManager.GetString("iOSE800Update", resourceCulture);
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
        ///   Looks up a localized string similar to Learn more.
        /// </summary>
        public static string LearnMore {
            get {
                return ResourceManager.GetString("LearnMore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery at 50%.
        /// </summary>
        public static string LEDBatteryFifty {
            get {
                return ResourceManager.GetString("LEDBatteryFifty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery full.
        /// </summary>
        public static string LEDBatteryFull {
            get {
                return ResourceManager.GetString("LEDBatteryFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery low.
        /// </summary>
        public static string LEDBatteryLow {
            get {
                return ResourceManager.GetString("LEDBatteryLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left.
        /// </summary>
        public static string Left {
            get {
                return ResourceManager.GetString("Left", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading device....
        /// </summary>
        public static string LoadingDevice {
            get {
                return ResourceManager.GetString("LoadingDevice", resourceCulture);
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
        ///   Looks up a localized string similar to Master volume.
        /// </summary>
        public static string MasterVolume {
            get {
                return ResourceManager.GetString("MasterVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maybe later.
        /// </summary>
        public static string MaybeLater {
            get {
                return ResourceManager.GetString("MaybeLater", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mid.
        /// </summary>
        public static string Mid {
            get {
                return ResourceManager.GetString("Mid", resourceCulture);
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
        ///   Looks up a localized string similar to New preset name.
        /// </summary>
        public static string NewPresetName {
            get {
                return ResourceManager.GetString("NewPresetName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No, thanks.
        /// </summary>
        public static string NoThanks {
            get {
                return ResourceManager.GetString("NoThanks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not really.
        /// </summary>
        public static string NotReally {
            get {
                return ResourceManager.GetString("NotReally", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open settings.
        /// </summary>
        public static string OpenSettings {
            get {
                return ResourceManager.GetString("OpenSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pairing guide.
        /// </summary>
        public static string PairingGuide {
            get {
                return ResourceManager.GetString("PairingGuide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Turn Bluetooth and Location on..
        /// </summary>
        public static string PairingGuideBullet1 {
            get {
                return ResourceManager.GetString("PairingGuideBullet1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Turn your headset on and keep it close to your phone..
        /// </summary>
        public static string PairingGuideBullet2 {
            get {
                return ResourceManager.GetString("PairingGuideBullet2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If your headset is still not found:.
        /// </summary>
        public static string PairingGuideBullet2Title {
            get {
                return ResourceManager.GetString("PairingGuideBullet2Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allow the app to use Bluetooth when it asks..
        /// </summary>
        public static string PairingGuideBullet3 {
            get {
                return ResourceManager.GetString("PairingGuideBullet3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Turn your headset off and on again..
        /// </summary>
        public static string PairingGuideBullet4 {
            get {
                return ResourceManager.GetString("PairingGuideBullet4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make sure no other phone or app is connected to it..
        /// </summary>
        public static string PairingGuideBullet5 {
            get {
                return ResourceManager.GetString("PairingGuideBullet5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Before you tap Get connected:.
        /// </summary>
        public static string PairingGuideBulletTitle {
            get {
                return ResourceManager.GetString("PairingGuideBulletTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connect your {0}.
        /// </summary>
        public static string PairingGuideSubTitle {
            get {
                return ResourceManager.GetString("PairingGuideSubTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The app finds and connects to your headset by itself over Bluetooth; you do not need to pair it in your phone's Bluetooth settings..
        /// </summary>
        public static string PairingGuideText {
            get {
                return ResourceManager.GetString("PairingGuideText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elite SuperAmp P is the PlayStation model..
        /// </summary>
        public static string PairingGuideViperPWarning {
            get {
                return ResourceManager.GetString("PairingGuideViperPWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The app connects to the SuperAmp: turn it on and keep it close to your phone..
        /// </summary>
        public static string PairingGuideViperWarning {
            get {
                return ResourceManager.GetString("PairingGuideViperWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elite SuperAmp X is the Xbox model..
        /// </summary>
        public static string PairingGuideViperXWarning {
            get {
                return ResourceManager.GetString("PairingGuideViperXWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Personalize your custom preset.
        /// </summary>
        public static string PersonalizeYourCustomPreset {
            get {
                return ResourceManager.GetString("PersonalizeYourCustomPreset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Play / pause.
        /// </summary>
        public static string PlayPause {
            get {
                return ResourceManager.GetString("PlayPause", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A newer version is available. Please update..
        /// </summary>
        public static string PleaseUpdate {
            get {
                return ResourceManager.GetString("PleaseUpdate", resourceCulture);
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
        ///   Looks up a localized string similar to Production.
        /// </summary>
        public static string Production {
            get {
                return ResourceManager.GetString("Production", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rate.
        /// </summary>
        public static string Rate {
            get {
                return ResourceManager.GetString("Rate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rate the app.
        /// </summary>
        public static string RateAudioHub {
            get {
                return ResourceManager.GetString("RateAudioHub", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Would you take a moment to rate the app?.
        /// </summary>
        public static string RateAudioHubMessage {
            get {
                return ResourceManager.GetString("RateAudioHubMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If you enjoy {0}, please rate it in the store..
        /// </summary>
        public static string RatedAppMessage {
            get {
                return ResourceManager.GetString("RatedAppMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restart your phone so that {0} works with the new firmware..
        /// </summary>
        public static string RestartPhone {
            get {
                return ResourceManager.GetString("RestartPhone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore settings.
        /// </summary>
        public static string RestoreSettings {
            get {
                return ResourceManager.GetString("RestoreSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restoring settings.
        /// </summary>
        public static string RestoringSettings {
            get {
                return ResourceManager.GetString("RestoringSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restoring the default settings. Keep your device connected..
        /// </summary>
        public static string RestoringSettingsMessage {
            get {
                return ResourceManager.GetString("RestoringSettingsMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right.
        /// </summary>
        public static string Right {
            get {
                return ResourceManager.GetString("Right", resourceCulture);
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
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Searching for device....
        /// </summary>
        public static string SearchingForDevice {
            get {
                return ResourceManager.GetString("SearchingForDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Second LED.
        /// </summary>
        public static string SecondLed {
            get {
                return ResourceManager.GetString("SecondLed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send.
        /// </summary>
        public static string Send {
            get {
                return ResourceManager.GetString("Send", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send diagnostic log.
        /// </summary>
        public static string SendDiagnosticLog {
            get {
                return ResourceManager.GetString("SendDiagnosticLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send feedback.
        /// </summary>
        public static string SendFeedback {
            get {
                return ResourceManager.GetString("SendFeedback", resourceCulture);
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
        ///   Looks up a localized string similar to Short taps.
        /// </summary>
        public static string ShortTaps {
            get {
                return ResourceManager.GetString("ShortTaps", resourceCulture);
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
        ///   Looks up a localized string similar to Single tap.
        /// </summary>
        public static string SingleTap {
            get {
                return ResourceManager.GetString("SingleTap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skip back.
        /// </summary>
        public static string SkipBack {
            get {
                return ResourceManager.GetString("SkipBack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skip forward.
        /// </summary>
        public static string SkipForward {
            get {
                return ResourceManager.GetString("SkipForward", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Smart assistant.
        /// </summary>
        public static string SmartAssistant {
            get {
                return ResourceManager.GetString("SmartAssistant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Staging.
        /// </summary>
        public static string Staging {
            get {
                return ResourceManager.GetString("Staging", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard.
        /// </summary>
        public static string Standard {
            get {
                return ResourceManager.GetString("Standard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stereo.
        /// </summary>
        public static string Stereo {
            get {
                return ResourceManager.GetString("Stereo", resourceCulture);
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
        ///   Looks up a localized string similar to Thank you.
        /// </summary>
        public static string ThankYou {
            get {
                return ResourceManager.GetString("ThankYou", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Third LED.
        /// </summary>
        public static string ThirdLed {
            get {
                return ResourceManager.GetString("ThirdLed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Treble.
        /// </summary>
        public static string Treble {
            get {
                return ResourceManager.GetString("Treble", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Triple tap.
        /// </summary>
        public static string TripleTap {
            get {
                return ResourceManager.GetString("TripleTap", resourceCulture);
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
        ///   Looks up a localized string similar to Turn on Bluetooth.
        /// </summary>
        public static string TurnOnBluetooth {
            get {
                return ResourceManager.GetString("TurnOnBluetooth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Turn on location.
        /// </summary>
        public static string TurnOnLocation {
            get {
                return ResourceManager.GetString("TurnOnLocation", resourceCulture);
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
        ///   Looks up a localized string similar to An important firmware update is available. Update your device now to keep using it with {0}..
        /// </summary>
        public static string UrgentUpdateBody {
            get {
                return ResourceManager.GetString("UrgentUpdateBody", resourceCulture);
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
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
