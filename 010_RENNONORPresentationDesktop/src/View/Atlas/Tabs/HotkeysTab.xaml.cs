/*
 * A Xamarin.Forms content view that exposes hotkey settings as bindable properties, so a view
 * model can push values in and read edits back out through bindings. Each hotkey is held as a
 * pair: a list of KeyModifiers plus a key string, stored separately and never combined here. The
 * tab also exposes a preset list and selection, an error message, and two delegates (validate and
 * remove) that it only stores and hands back. Every property is a thin CLR wrapper over GetValue
 * and SetValue. The constructor must run InitializeComponent first so the markup-built controls
 * exist before any binding touches them.
 */
namespace RENNONOR.Presentation.Desktop.View.Atlas.Tabs {
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using System;
    using System.Collections.Generic;
    using RENNONOR.Core.Hotkeys;
    
    
    public partial class HotkeysTab : global::Xamarin.Forms.ContentView {
        /// <summary>
        /// One-way, so the bound source feeds the preset names in and changes made here are not
        /// pushed back. The empty-list default is created once, when this static field initializes,
        /// so every HotkeysTab that never receives a value returns that same list object.
        /// </summary>
        public static readonly BindableProperty GlobalPresetsItemsProperty = BindableProperty.Create("GlobalPresetsItems", typeof(List<string>), typeof(HotkeysTab), new List<string>(), BindingMode.OneWay, null, null, null, null, null);
        
        /// <summary>
        /// Two-way, so a selection made in the view flows back to the source. It starts as null
        /// rather than an empty string, so nothing is selected until a binding supplies a value.
        /// </summary>
        public static readonly BindableProperty SelectedGlobalPresetProperty = BindableProperty.Create("SelectedGlobalPreset", typeof(string), typeof(HotkeysTab), null, BindingMode.TwoWay, null, null, null, null, null);
        
        /// <summary>
        /// Each hotkey below uses the same two-property shape: a two-way modifier list with a
        /// shared empty-list default, and a two-way key string defaulting to null. Passing null for
        /// the validate, changed, changing, coerce and creator arguments means a set only stores
        /// the value and notifies bindings, with no checks or side effects.
        /// </summary>
        public static readonly BindableProperty DAudioKeyModifiersProperty = BindableProperty.Create("DAudioKeyModifiers", typeof(List<KeyModifiers>), typeof(HotkeysTab), new List<KeyModifiers>(), BindingMode.TwoWay, null, null, null, null, null);
        
        /// <summary>
        /// Key text for the DAudio pair. A null value means no key is set, and it is never checked
        /// against DAudioKeyModifiers when either one changes.
        /// </summary>
        public static readonly BindableProperty DAudioKeyProperty = BindableProperty.Create("DAudioKey", typeof(string), typeof(HotkeysTab), null, BindingMode.TwoWay, null, null, null, null, null);
        
        /// <summary>
        /// Like every modifier list here, the default is a single list shared by all instances,
        /// because the static initializer runs once per type rather than once per control.
        /// </summary>
        public static readonly BindableProperty ChatBoostKeyModifiersProperty = BindableProperty.Create("ChatBoostKeyModifiers", typeof(List<KeyModifiers>), typeof(HotkeysTab), new List<KeyModifiers>(), BindingMode.TwoWay, null, null, null, null, null);
        
        public static readonly BindableProperty ChatBoostKeyProperty = BindableProperty.Create("ChatBoostKey", typeof(string), typeof(HotkeysTab), null, BindingMode.TwoWay, null, null, null, null, null);
        
        public static readonly BindableProperty GameBassBoostKeyModifiersProperty = BindableProperty.Create("GameBassBoostKeyModifiers", typeof(List<KeyModifiers>), typeof(HotkeysTab), new List<KeyModifiers>(), BindingMode.TwoWay, null, null, null, null, null);
        
        public static readonly BindableProperty GameBassBoostKeyProperty = BindableProperty.Create("GameBassBoostKey", typeof(string), typeof(HotkeysTab), null, BindingMode.TwoWay, null, null, null, null, null);
        
        /// <summary>
        /// The name string passed to Create matches the CLR wrapper name. XAML and bindings locate
        /// the wrapper by that text, so renaming one without the other breaks the link.
        /// </summary>
        public static readonly BindableProperty GameDialogLevelKeyModifiersProperty = BindableProperty.Create("GameDialogLevelKeyModifiers", typeof(List<KeyModifiers>), typeof(HotkeysTab), new List<KeyModifiers>(), BindingMode.TwoWay, null, null, null, null, null);
        
        public static readonly BindableProperty GameDialogLevelKeyProperty = BindableProperty.Create("GameDialogLevelKey", typeof(string), typeof(HotkeysTab), null, BindingMode.TwoWay, null, null, null, null, null);
        
        public static readonly BindableProperty GameSpatializerKeyModifiersProperty = BindableProperty.Create("GameSpatializerKeyModifiers", typeof(List<KeyModifiers>), typeof(HotkeysTab), new List<KeyModifiers>(), BindingMode.TwoWay, null, null, null, null, null);
        
        public static readonly BindableProperty GameSpatializerKeyProperty = BindableProperty.Create("GameSpatializerKey", typeof(string), typeof(HotkeysTab), null, BindingMode.TwoWay, null, null, null, null, null);
        
        public static readonly BindableProperty GameTrebleBoostKeyModifiersProperty = BindableProperty.Create("GameTrebleBoostKeyModifiers", typeof(List<KeyModifiers>), typeof(HotkeysTab), new List<KeyModifiers>(), BindingMode.TwoWay, null, null, null, null, null);
        
        public static readonly BindableProperty GameTrebleBoostKeyProperty = BindableProperty.Create("GameTrebleBoostKey", typeof(string), typeof(HotkeysTab), null, BindingMode.TwoWay, null, null, null, null, null);
        
        /// <summary>
        /// The mute pairs follow the same two-way pattern. A binding that updates the key but not
        /// the modifiers leaves the old modifier list in place, because the two are independent
        /// properties.
        /// </summary>
        public static readonly BindableProperty MasterMuteKeyModifiersProperty = BindableProperty.Create("MasterMuteKeyModifiers", typeof(List<KeyModifiers>), typeof(HotkeysTab), new List<KeyModifiers>(), BindingMode.TwoWay, null, null, null, null, null);
        
        public static readonly BindableProperty MasterMuteKeyProperty = BindableProperty.Create("MasterMuteKey", typeof(string), typeof(HotkeysTab), null, BindingMode.TwoWay, null, null, null, null, null);
        
        public static readonly BindableProperty MicMuteKeyModifiersProperty = BindableProperty.Create("MicMuteKeyModifiers", typeof(List<KeyModifiers>), typeof(HotkeysTab), new List<KeyModifiers>(), BindingMode.TwoWay, null, null, null, null, null);
        
        public static readonly BindableProperty MicMuteKeyProperty = BindableProperty.Create("MicMuteKey", typeof(string), typeof(HotkeysTab), null, BindingMode.TwoWay, null, null, null, null, null);
        
        /// <summary>
        /// Setting the same list instance again does not count as a change for bindings. Replacing
        /// it with a new list does.
        /// </summary>
        public static readonly BindableProperty NoiseGateKeyModifiersProperty = BindableProperty.Create("NoiseGateKeyModifiers", typeof(List<KeyModifiers>), typeof(HotkeysTab), new List<KeyModifiers>(), BindingMode.TwoWay, null, null, null, null, null);
        
        public static readonly BindableProperty NoiseGateKeyProperty = BindableProperty.Create("NoiseGateKey", typeof(string), typeof(HotkeysTab), null, BindingMode.TwoWay, null, null, null, null, null);
        
        public static readonly BindableProperty VariableMicMonitoringKeyModifiersProperty = BindableProperty.Create("VariableMicMonitoringKeyModifiers", typeof(List<KeyModifiers>), typeof(HotkeysTab), new List<KeyModifiers>(), BindingMode.TwoWay, null, null, null, null, null);
        
        public static readonly BindableProperty VariableMicMonitoringKeyProperty = BindableProperty.Create("VariableMicMonitoringKey", typeof(string), typeof(HotkeysTab), null, BindingMode.TwoWay, null, null, null, null, null);
        
        /// <summary>
        /// This is the last hotkey pair, following the same pattern as the earlier ones.
        /// </summary>
        public static readonly BindableProperty SuperHumanHearingKeyModifiersProperty = BindableProperty.Create("SuperHumanHearingKeyModifiers", typeof(List<KeyModifiers>), typeof(HotkeysTab), new List<KeyModifiers>(), BindingMode.TwoWay, null, null, null, null, null);
        
        public static readonly BindableProperty SuperHumanHearingKeyProperty = BindableProperty.Create("SuperHumanHearingKey", typeof(string), typeof(HotkeysTab), null, BindingMode.TwoWay, null, null, null, null, null);
        
        /// <summary>
        /// One-way, carrying text from the source into the view. It defaults to null, which lets
        /// the view show no message until one is bound.
        /// </summary>
        public static BindableProperty ErrorMessageProperty = BindableProperty.Create("ErrorMessage", typeof(string), typeof(HotkeysTab), null, BindingMode.OneWay, null, null, null, null, null);
        
        /// <summary>
        /// The delegate receives the hotkey function, the key string and its modifier list, and
        /// returns a bool. The tab defines no default, so the property stays null until a binding
        /// or caller assigns one.
        /// </summary>
        public static BindableProperty ValidateCommandProperty = BindableProperty.Create("ValidateCommand", typeof(Func<HotkeysFunction, string, List<KeyModifiers>, bool>), typeof(HotkeysTab), null, BindingMode.OneWay, null, null, null, null, null);
        
        /// <summary>
        /// Takes only the function whose hotkey is to be removed and returns a bool. Like
        /// ValidateCommand, it defaults to null.
        /// </summary>
        public static BindableProperty RemoveCommandProperty = BindableProperty.Create("RemoveCommand", typeof(Func<HotkeysFunction, bool>), typeof(HotkeysTab), null, BindingMode.OneWay, null, null, null, null, null);
        
        /// <summary>
        /// The default is false rather than null, so the (bool) unboxing cast in the getter always
        /// receives a boxed bool and cannot throw on a missing value. Two-way, so the view can
        /// report the flag back to the source.
        /// </summary>
        public static BindableProperty IsHotkeyUsedProperty = BindableProperty.Create("IsHotkeyUsed", typeof(bool), typeof(HotkeysTab), false, BindingMode.TwoWay, null, null, null, null, null);
        
        /// <summary>
        /// No other setup happens here, so every property starts at its registered default until
        /// bindings apply.
        /// </summary>
        public HotkeysTab() {
            // This loads the companion XAML and builds the named child controls. Code that reads
            // those controls must run after this call.
            this.InitializeComponent();
        }
        
        /// <summary>
        /// The wrapper adds no logic. Bindings set through GlobalPresetsItemsProperty bypass this
        /// setter, so any checks placed here would not run for bound values.
        /// </summary>
        public System.Collections.Generic.List<string> GlobalPresetsItems {
            get {
                // The cast succeeds because Create registered the return type as List<string>. A
                // value of another type is rejected by SetValue, so this cast never meets one.
                return ((System.Collections.Generic.List<string>)(this.GetValue(GlobalPresetsItemsProperty)));
            }
            set {
                this.SetValue(GlobalPresetsItemsProperty, value);
            }
        }
        
        /// <summary>
        /// The getter returns null until a preset is selected or bound.
        /// </summary>
        public string SelectedGlobalPreset {
            get {
                return ((string)(this.GetValue(SelectedGlobalPresetProperty)));
            }
            set {
                this.SetValue(SelectedGlobalPresetProperty, value);
            }
        }
        
        /// <summary>
        /// This returns whatever list is stored, which is the shared default unless one was
        /// assigned. Adding items to that default list changes it for every instance that still
        /// uses it.
        /// </summary>
        public System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers> DAudioKeyModifiers {
            get {
                return ((System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers>)(this.GetValue(DAudioKeyModifiersProperty)));
            }
            set {
                this.SetValue(DAudioKeyModifiersProperty, value);
            }
        }
        
        /// <summary>
        /// No trimming or case handling is done, so the key string is returned exactly as it was
        /// set.
        /// </summary>
        public string DAudioKey {
            get {
                return ((string)(this.GetValue(DAudioKeyProperty)));
            }
            set {
                this.SetValue(DAudioKeyProperty, value);
            }
        }
        
        public System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers> ChatBoostKeyModifiers {
            get {
                return ((System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers>)(this.GetValue(ChatBoostKeyModifiersProperty)));
            }
            set {
                this.SetValue(ChatBoostKeyModifiersProperty, value);
            }
        }
        
        public string ChatBoostKey {
            get {
                return ((string)(this.GetValue(ChatBoostKeyProperty)));
            }
            set {
                this.SetValue(ChatBoostKeyProperty, value);
            }
        }
        
        public System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers> GameBassBoostKeyModifiers {
            get {
                return ((System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers>)(this.GetValue(GameBassBoostKeyModifiersProperty)));
            }
            set {
                this.SetValue(GameBassBoostKeyModifiersProperty, value);
            }
        }
        
        public string GameBassBoostKey {
            get {
                return ((string)(this.GetValue(GameBassBoostKeyProperty)));
            }
            set {
                this.SetValue(GameBassBoostKeyProperty, value);
            }
        }
        
        public System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers> GameDialogLevelKeyModifiers {
            get {
                return ((System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers>)(this.GetValue(GameDialogLevelKeyModifiersProperty)));
            }
            set {
                this.SetValue(GameDialogLevelKeyModifiersProperty, value);
            }
        }
        
        public string GameDialogLevelKey {
            get {
                return ((string)(this.GetValue(GameDialogLevelKeyProperty)));
            }
            set {
                this.SetValue(GameDialogLevelKeyProperty, value);
            }
        }
        
        public System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers> GameSpatializerKeyModifiers {
            get {
                return ((System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers>)(this.GetValue(GameSpatializerKeyModifiersProperty)));
            }
            set {
                this.SetValue(GameSpatializerKeyModifiersProperty, value);
            }
        }
        
        public string GameSpatializerKey {
            get {
                return ((string)(this.GetValue(GameSpatializerKeyProperty)));
            }
            set {
                this.SetValue(GameSpatializerKeyProperty, value);
            }
        }
        
        public System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers> GameTrebleBoostKeyModifiers {
            get {
                return ((System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers>)(this.GetValue(GameTrebleBoostKeyModifiersProperty)));
            }
            set {
                this.SetValue(GameTrebleBoostKeyModifiersProperty, value);
            }
        }
        
        public string GameTrebleBoostKey {
            get {
                return ((string)(this.GetValue(GameTrebleBoostKeyProperty)));
            }
            set {
                this.SetValue(GameTrebleBoostKeyProperty, value);
            }
        }
        
        public System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers> MasterMuteKeyModifiers {
            get {
                return ((System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers>)(this.GetValue(MasterMuteKeyModifiersProperty)));
            }
            set {
                this.SetValue(MasterMuteKeyModifiersProperty, value);
            }
        }
        
        public string MasterMuteKey {
            get {
                return ((string)(this.GetValue(MasterMuteKeyProperty)));
            }
            set {
                this.SetValue(MasterMuteKeyProperty, value);
            }
        }
        
        public System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers> MicMuteKeyModifiers {
            get {
                return ((System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers>)(this.GetValue(MicMuteKeyModifiersProperty)));
            }
            set {
                this.SetValue(MicMuteKeyModifiersProperty, value);
            }
        }
        
        public string MicMuteKey {
            get {
                return ((string)(this.GetValue(MicMuteKeyProperty)));
            }
            set {
                this.SetValue(MicMuteKeyProperty, value);
            }
        }
        
        public System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers> NoiseGateKeyModifiers {
            get {
                return ((System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers>)(this.GetValue(NoiseGateKeyModifiersProperty)));
            }
            set {
                this.SetValue(NoiseGateKeyModifiersProperty, value);
            }
        }
        
        public string NoiseGateKey {
            get {
                return ((string)(this.GetValue(NoiseGateKeyProperty)));
            }
            set {
                this.SetValue(NoiseGateKeyProperty, value);
            }
        }
        
        public System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers> VariableMicMonitoringKeyModifiers {
            get {
                return ((System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers>)(this.GetValue(VariableMicMonitoringKeyModifiersProperty)));
            }
            set {
                this.SetValue(VariableMicMonitoringKeyModifiersProperty, value);
            }
        }
        
        public string VariableMicMonitoringKey {
            get {
                return ((string)(this.GetValue(VariableMicMonitoringKeyProperty)));
            }
            set {
                this.SetValue(VariableMicMonitoringKeyProperty, value);
            }
        }
        
        public System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers> SuperHumanHearingKeyModifiers {
            get {
                return ((System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers>)(this.GetValue(SuperHumanHearingKeyModifiersProperty)));
            }
            set {
                this.SetValue(SuperHumanHearingKeyModifiersProperty, value);
            }
        }
        
        public string SuperHumanHearingKey {
            get {
                return ((string)(this.GetValue(SuperHumanHearingKeyProperty)));
            }
            set {
                this.SetValue(SuperHumanHearingKeyProperty, value);
            }
        }
        
        /// <summary>
        /// Assigning null clears the message, because the property has no coercion or validation.
        /// </summary>
        public string ErrorMessage {
            get {
                return ((string)(this.GetValue(ErrorMessageProperty)));
            }
            set {
                this.SetValue(ErrorMessageProperty, value);
            }
        }
        
        /// <summary>
        /// This returns the stored delegate without wrapping it. A caller that invokes
        /// ValidateCommand while no delegate is set gets a NullReferenceException, so check for
        /// null before calling it.
        /// </summary>
        public Func<RENNONOR.Core.Hotkeys.HotkeysFunction, string, System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers>, bool> ValidateCommand {
            get {
                return ((Func<RENNONOR.Core.Hotkeys.HotkeysFunction, string, System.Collections.Generic.List<RENNONOR.Core.Hotkeys.KeyModifiers>, bool>)(this.GetValue(ValidateCommandProperty)));
            }
            set {
                this.SetValue(ValidateCommandProperty, value);
            }
        }
        
        /// <summary>
        /// The delegate is returned as stored, so it is null until one is bound or assigned.
        /// </summary>
        public Func<RENNONOR.Core.Hotkeys.HotkeysFunction, bool> RemoveCommand {
            get {
                return ((Func<RENNONOR.Core.Hotkeys.HotkeysFunction, bool>)(this.GetValue(RemoveCommandProperty)));
            }
            set {
                this.SetValue(RemoveCommandProperty, value);
            }
        }
        
        /// <summary>
        /// Because the property is two-way, setting this in code also updates any bound source
        /// property.
        /// </summary>
        public bool IsHotkeyUsed {
            get {
                // The unboxing cast is safe here only because the registered default is false and
                // SetValue accepts only bool values.
                return ((bool)(this.GetValue(IsHotkeyUsedProperty)));
            }
            set {
                this.SetValue(IsHotkeyUsedProperty, value);
            }
        }
    }
}
