// Written from its callers in the form of DaggerStorage.Designer.cs (the settings file it was generated from is not in the tree).
namespace RENNONOR.App.WPF.Storage {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.8.1.0")]
    internal sealed partial class LongbowStorage : global::System.Configuration.ApplicationSettingsBase {
        
        private static LongbowStorage defaultInstance = ((LongbowStorage)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new LongbowStorage())));
        
        public static LongbowStorage Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DAudioHotKey {
            get {
                return ((string)(this["DAudioHotKey"]));
            }
            set {
                this["DAudioHotKey"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ChatBoostHotKey {
            get {
                return ((string)(this["ChatBoostHotKey"]));
            }
            set {
                this["ChatBoostHotKey"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string GameBassBoostHotKey {
            get {
                return ((string)(this["GameBassBoostHotKey"]));
            }
            set {
                this["GameBassBoostHotKey"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string GameDialogLevelHotKey {
            get {
                return ((string)(this["GameDialogLevelHotKey"]));
            }
            set {
                this["GameDialogLevelHotKey"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string GameSpetializerHotKey {
            get {
                return ((string)(this["GameSpetializerHotKey"]));
            }
            set {
                this["GameSpetializerHotKey"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string GameTrebleBoostHotKey {
            get {
                return ((string)(this["GameTrebleBoostHotKey"]));
            }
            set {
                this["GameTrebleBoostHotKey"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MasterMuteHotKey {
            get {
                return ((string)(this["MasterMuteHotKey"]));
            }
            set {
                this["MasterMuteHotKey"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MicMuteHotKey {
            get {
                return ((string)(this["MicMuteHotKey"]));
            }
            set {
                this["MicMuteHotKey"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NoiseGateHotKey {
            get {
                return ((string)(this["NoiseGateHotKey"]));
            }
            set {
                this["NoiseGateHotKey"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VariableMicMonitoringHotKey {
            get {
                return ((string)(this["VariableMicMonitoringHotKey"]));
            }
            set {
                this["VariableMicMonitoringHotKey"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SuperhumanHearingHotKey {
            get {
                return ((string)(this["SuperhumanHearingHotKey"]));
            }
            set {
                this["SuperhumanHearingHotKey"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ActiveNoiseCancellationHotKey {
            get {
                return ((string)(this["ActiveNoiseCancellationHotKey"]));
            }
            set {
                this["ActiveNoiseCancellationHotKey"] = value;
            }
        }
    }
}
