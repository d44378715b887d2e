namespace RENNONOR.Presentation.Mobile.Evvezo.Evvezo_Localization {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Localized_it {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Localized_it() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENNONOR.Presentation.Mobile.Evvezo.Evvezo_Localization.Localized.it", typeof(Localized_it).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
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
        
        public static string AppName {
            get {
                return ResourceManager.GetString("AppName", resourceCulture);
            }
        }
        
        public static string BluetoothScanPermission {
            get {
                return ResourceManager.GetString("BluetoothScanPermission", resourceCulture);
            }
        }
        
        public static string Comment {
            get {
                return ResourceManager.GetString("Comment", resourceCulture);
            }
        }
        
        public static string Connecting {
            get {
                return ResourceManager.GetString("Connecting", resourceCulture);
            }
        }
        
        public static string ContactUsLink {
            get {
                return ResourceManager.GetString("ContactUsLink", resourceCulture);
            }
        }
        
        public static string DoNotDisconnectTXWarning {
            get {
                return ResourceManager.GetString("DoNotDisconnectTXWarning", resourceCulture);
            }
        }
        
        public static string DontAllow {
            get {
                return ResourceManager.GetString("DontAllow", resourceCulture);
            }
        }
        
        public static string EQPreset {
            get {
                return ResourceManager.GetString("EQPreset", resourceCulture);
            }
        }
        
        public static string FacebookLink {
            get {
                return ResourceManager.GetString("FacebookLink", resourceCulture);
            }
        }
        
        public static string FAQLink {
            get {
                return ResourceManager.GetString("FAQLink", resourceCulture);
            }
        }
        
        public static string FirmwareUpdateAvailableBody {
            get {
                return ResourceManager.GetString("FirmwareUpdateAvailableBody", resourceCulture);
            }
        }
        
        public static string FirmwareUpdateAvailableTitle {
            get {
                return ResourceManager.GetString("FirmwareUpdateAvailableTitle", resourceCulture);
            }
        }
        
        public static string GameVolume {
            get {
                return ResourceManager.GetString("GameVolume", resourceCulture);
            }
        }
        
        public static string GetAppLink {
            get {
                return ResourceManager.GetString("GetAppLink", resourceCulture);
            }
        }
        
        public static string InstagramLink {
            get {
                return ResourceManager.GetString("InstagramLink", resourceCulture);
            }
        }
        
        public static string PairingGuideStealthProTitle {
            get {
                return ResourceManager.GetString("PairingGuideStealthProTitle", resourceCulture);
            }
        }
        
        public static string PairingGuideTextStealthPro {
            get {
                return ResourceManager.GetString("PairingGuideTextStealthPro", resourceCulture);
            }
        }
        
        public static string PersonalizeYourCustomPreset {
            get {
                return ResourceManager.GetString("PersonalizeYourCustomPreset", resourceCulture);
            }
        }
        
        public static string PrivacyPolicyLink {
            get {
                return ResourceManager.GetString("PrivacyPolicyLink", resourceCulture);
            }
        }
        
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        public static string SingleEarbudDetectedBodyError {
            get {
                return ResourceManager.GetString("SingleEarbudDetectedBodyError", resourceCulture);
            }
        }
        
        public static string SingleEarbudDetectedTitleError {
            get {
                return ResourceManager.GetString("SingleEarbudDetectedTitleError", resourceCulture);
            }
        }
        
        public static string SynBudsAir {
            get {
                return ResourceManager.GetString("SynBudsAir", resourceCulture);
            }
        }
        
        public static string TechSupportLink {
            get {
                return ResourceManager.GetString("TechSupportLink", resourceCulture);
            }
        }
        
        public static string TwitterLink {
            get {
                return ResourceManager.GetString("TwitterLink", resourceCulture);
            }
        }
        
        public static string YoutubeLink {
            get {
                return ResourceManager.GetString("YoutubeLink", resourceCulture);
            }
        }
    }
}
