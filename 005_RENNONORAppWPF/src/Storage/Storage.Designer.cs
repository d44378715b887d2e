// Written from its callers in the form of DaggerStorage.Designer.cs (the settings file it was generated from is not in the tree).
namespace RENNONOR.App.WPF.Storage {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.8.1.0")]
    internal sealed partial class Storage : global::System.Configuration.ApplicationSettingsBase {
        
        private static Storage defaultInstance = ((Storage)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Storage())));
        
        public static Storage Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsedHeadset {
            get {
                return ((string)(this["LastUsedHeadset"]));
            }
            set {
                this["LastUsedHeadset"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsedVersion {
            get {
                return ((string)(this["LastUsedVersion"]));
            }
            set {
                this["LastUsedVersion"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsedBuild {
            get {
                return ((string)(this["LastUsedBuild"]));
            }
            set {
                this["LastUsedBuild"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LogLevel {
            get {
                return ((string)(this["LogLevel"]));
            }
            set {
                this["LogLevel"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RunMode {
            get {
                return ((string)(this["RunMode"]));
            }
            set {
                this["RunMode"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DiagnosticsEnabled {
            get {
                return ((string)(this["DiagnosticsEnabled"]));
            }
            set {
                this["DiagnosticsEnabled"] = value;
            }
        }
    }
}
