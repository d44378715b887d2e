/*
 * Lets the user capture a key combination for one hotkey function, validate it through a delegate
 * the host supplies, and show it as a row of key "chips". Key and KeyModifiers are two-way
 * bindable; a change to either redraws the assigned view through HotkeyChanged. The entry
 * control's AssignedCommand passes a captured combination to AssignedAction, which asks
 * ValidateCommand and then either stores and draws it or switches to the invalid view. When the
 * host flags a combination as already in use through IsHotkeyUsed, the control shows the invalid
 * view for one second and then reopens capture on the main thread. Five notifying flags
 * (IsUnassigned, IsAssigning, IsAssigned, IsRemoveShowing, IsValid) drive which parts of the XAML
 * are visible, and every action sets them together.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Core.Hotkeys;
using RENNONOR.Presentation.Desktop.View.Controls.Images;
using RENNONOR.Presentation.Desktop.Localization;
using System.Timers;

namespace RENNONOR.Presentation.Desktop.View.Controls.HotkeyControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HotkeyControl : ContentView
    {
        /// <summary>
        /// Set when an in-use combination has put the control into the invalid view. It stays set
        /// until the retry timer fires or IsHotkeyUsed changes again.
        /// </summary>
        private bool InvalidState = false;
        /// <summary>
        /// One-shot timer that returns the control from the in-use invalid view to capture mode. It
        /// is null when no retry is pending.
        /// </summary>
        private Timer comboInUseTimer;
        /// <summary>
        /// Delay in milliseconds before capture reopens after an in-use combination, so the invalid
        /// view stays visible for one second.
        /// </summary>
        private const int IntervalComboInUseTimer = 1000;

        #region BindableProperties

        /// <summary>
        /// Captured key name, bound two-way. A change calls HotkeyChanged, which redraws only when
        /// the key is non-empty.
        /// </summary>
        public static BindableProperty KeyProperty = BindableProperty.Create("Key",
            typeof(string),
            typeof(HotkeyControl),
            default(string),  
            BindingMode.TwoWay, 
            null,
            KeyChanged);

        public string Key
        {
            get { return (string)GetValue(KeyProperty); }
            set { SetValue(KeyProperty, value); }
        }

        /// <summary>
        /// Shared callback for Key changes. The bindable object is always a HotkeyControl because
        /// the property is registered on this type.
        /// </summary>
        public static void KeyChanged(BindableObject obj, object oldValue, object newValue)
        {
            var control = (HotkeyControl)obj;

            HotkeyChanged(control);
        }

        /// <summary>
        /// Captured modifiers, bound two-way. A change redraws through HotkeyChanged, just as a Key
        /// change does.
        /// </summary>
        public static BindableProperty KeyModifiersProperty = BindableProperty.Create("KeyModifiers",
            typeof(List<KeyModifiers>),
            typeof(HotkeyControl),
            new List<KeyModifiers>(),
            BindingMode.TwoWay,
            null,
            KeyModifierChanged);

        public List<KeyModifiers> KeyModifiers
        {
            get { return (List<KeyModifiers>)GetValue(KeyModifiersProperty); }
            set { SetValue(KeyModifiersProperty, value); }
        }

        public static void KeyModifierChanged(BindableObject obj, object oldValue, object newValue)
        {
            var control = (HotkeyControl)obj;

            HotkeyChanged(control);
        }

        /// <summary>
        /// Message for the host to show; nothing in this class reads or writes it.
        /// </summary>
        public static BindableProperty ErrorMessageProperty = BindableProperty.Create("ErrorMessage",
            typeof(string),
            typeof(HotkeyControl),
            default(string),
            BindingMode.OneWay);

        public string ErrorMessage
        {
            get { return (string)GetValue(ErrorMessageProperty); }
            set { SetValue(ErrorMessageProperty, value); }
        }

        /// <summary>
        /// Hotkey function that this control edits. It is passed to ValidateCommand and
        /// RemoveCommand and defaults to StartStop.
        /// </summary>
        public static BindableProperty SelectedHotkeyFunctionProperty = BindableProperty.Create("SelectedHotkeyFunction",
            typeof(HotkeysFunction),
            typeof(HotkeyControl),
            HotkeysFunction.StartStop,
            BindingMode.TwoWay);

        public HotkeysFunction SelectedHotkeyFunction
        {
            get { return (HotkeysFunction)GetValue(SelectedHotkeyFunctionProperty); }
            set { SetValue(SelectedHotkeyFunctionProperty, value); }
        }

        /// <summary>
        /// Host-supplied check that takes the function, key and modifiers and returns true when the
        /// combination is accepted. AssignedAction calls it on every capture.
        /// </summary>
        public static BindableProperty ValidateCommandProperty = BindableProperty.Create("ValidateCommand",
            typeof(Func<HotkeysFunction, string, List<KeyModifiers>, bool>),
            typeof(HotkeyControl),
            default(Func<HotkeysFunction, string, List<KeyModifiers>, bool>),
            BindingMode.OneWay);

        public Func<HotkeysFunction, string, List<KeyModifiers>, bool> ValidateCommand
        {
            get { return (Func<HotkeysFunction, string, List<KeyModifiers>, bool>)GetValue(ValidateCommandProperty); }
            set { SetValue(ValidateCommandProperty, value); }
        }

        /// <summary>
        /// Host-supplied delegate called with the function when the user removes the hotkey. Its
        /// return value is ignored.
        /// </summary>
        public static BindableProperty RemoveCommandProperty = BindableProperty.Create("RemoveCommand",
            typeof(Func<HotkeysFunction, bool>),
            typeof(HotkeyControl),
            default(Func<HotkeysFunction, bool>),
            BindingMode.OneWay);

        public Func<HotkeysFunction, bool> RemoveCommand
        {
            get { return (Func<HotkeysFunction, bool>)GetValue(RemoveCommandProperty); }
            set { SetValue(RemoveCommandProperty, value); }
        }

        /// <summary>
        /// Raised by the host to report a combination clash. IsHotkeyUsedChanged reacts to both
        /// true and false, because it only looks at the control's current state.
        /// </summary>
        public static BindableProperty IsHotkeyUsedProperty = BindableProperty.Create("IsHotkeyUsed",
            typeof(bool),
            typeof(HotkeyControl),
            false,
            BindingMode.TwoWay,
            null,
            IsHotkeyUsedChanged);

        public bool IsHotkeyUsed
        {
            get { return (bool)GetValue(IsHotkeyUsedProperty); }
            set { SetValue(IsHotkeyUsedProperty, value); }
        }

        /// <summary>
        /// The following flags are plain notifying properties and are not bindable. Their setters
        /// skip notification when the value does not change.
        /// </summary>
        bool _isRemoveShowing;
        public bool IsRemoveShowing
        {
            get { return _isRemoveShowing; }
            set { if (_isRemoveShowing == value) return; _isRemoveShowing = value; OnPropertyChanged(); }
        }

        bool _isUnassigned;
        public bool IsUnassigned
        {
            get { return _isUnassigned; }
            set { if (_isUnassigned == value) return; _isUnassigned = value; OnPropertyChanged(); }
        }

        bool _isAssigning;
        public bool IsAssigning
        {
            get { return _isAssigning; }
            set { if (_isAssigning == value) return; _isAssigning = value; OnPropertyChanged(); }
        }

        bool _isAssigned;
        public bool IsAssigned
        {
            get { return _isAssigned; }
            set { if (_isAssigned == value) return; _isAssigned = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Unlike the other flags, this setter raises PropertyChanged on every set, even when the
        /// value is the same.
        /// </summary>
        bool _isValid = true;
        public bool IsValid
        {
            get { return _isValid; }
            set { _isValid = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Commands are created lazily on first read and then cached. AssignedCommand expects a
        /// Tuple of modifiers and key; any other parameter arrives as null.
        /// </summary>
        ICommand _assignedCommand;
        public ICommand AssignedCommand => _assignedCommand ?? (_assignedCommand = new Command(param => AssignedAction(param as Tuple<List<KeyModifiers>, string>)));

        ICommand _escapeCommand;
        public ICommand EscapeCommand => _escapeCommand ?? (_escapeCommand = new Command(param => CancelAssigment()));

        ICommand _mouseEnterCommand;
        public ICommand MouseEnterCommand => _mouseEnterCommand ?? (_mouseEnterCommand = new Command(param => MouseEnterAction(param as bool?)));

        ICommand _clickToAssignClickedCommnad;
        public ICommand ClickToAssignClickedCommand => _clickToAssignClickedCommnad ?? (_clickToAssignClickedCommnad = new Command(() => ClickToAssignAction()));

        ICommand _removeHotkeyClickedCommnad;
        public ICommand RemoveHotkeyClickedCommnad => _removeHotkeyClickedCommnad ?? (_removeHotkeyClickedCommnad = new Command(() => RemoveHotkeyAction()));

        ICommand _invalidStateClickedCommand;
        public ICommand InValidStateClickedCommand => _invalidStateClickedCommand ?? (_invalidStateClickedCommand = new Command(() => InvalidStateAction()));

        #endregion

        /// <summary>
        /// Starts in the unassigned view. Only IsUnassigned actually changes here, since the other
        /// flags already default to false.
        /// </summary>
        public HotkeyControl()
        {
            InitializeComponent();

            IsUnassigned = true;
            IsAssigned = false;
            IsAssigning = false;
            IsRemoveShowing = false;
        }

        /// <summary>
        /// Two cases. If the control is already in the in-use view, it is cleared hard, unless the
        /// retry timer is still pending. If the control is capturing, it switches to the invalid
        /// view and starts the one-second retry.
        /// </summary>
        public static void IsHotkeyUsedChanged(BindableObject obj, object oldValue, object newValue)
        {
            var control = (HotkeyControl)obj;

            if (!control.IsAssigned && control.InvalidState)
            {
                // With AutoReset off the timer disables itself once it fires, so this returns only
                // while the retry is still waiting.
                if (control.comboInUseTimer != null && control.comboInUseTimer.Enabled)
                    return;

                control.RemoveAndClearHotkey(true);
                control.InvalidState = false;
            }
            else if (control.IsAssigning)
            {
                // Clears every view flag apart from IsValid being false, so that only the invalid
                // view is shown.
                control.IsValid = false;

                control.IsAssigned = false;
                control.IsUnassigned = false;
                control.IsAssigning = false;
                control.IsRemoveShowing = false;
                control.entryHotkey.IsAssigned = false;

                // Marks that the invalid view came from a clash, so the timer callback and
                // EntryHotkey_Unfocused can tell this case apart from a failed validation.
                control.InvalidState = true;

                // Each clash creates a new timer. The timer callback disposes it and sets the
                // field back to null.
                control.InitAndSetComboInUseTimer();
            }
        }

        /// <summary>
        /// Creates and starts a single-fire timer that calls ComboInUseTimer_Elapsed after
        /// IntervalComboInUseTimer milliseconds.
        /// </summary>
        void InitAndSetComboInUseTimer()
        {
            comboInUseTimer = new Timer(IntervalComboInUseTimer);
            // Fires once only; a repeating timer would reopen capture every second.
            comboInUseTimer.AutoReset = false;
            comboInUseTimer.Elapsed += ComboInUseTimer_Elapsed;
            comboInUseTimer.Start();
        }

        /// <summary>
        /// Releases the timer and nulls the field, so the null check in IsHotkeyUsedChanged sees
        /// that no retry is pending.
        /// </summary>
        void DisposeComboInUseTimer()
        {
            comboInUseTimer.Dispose();
            comboInUseTimer = null;
        }

        /// <summary>
        /// Runs on a timer thread, not the UI thread. If nothing was assigned while waiting, it
        /// reopens capture, and the UI work is posted to the main thread.
        /// </summary>
        void ComboInUseTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!IsAssigned && InvalidState)
            {
                Device.BeginInvokeOnMainThread(() => ClickToAssignAction());
                InvalidState = false;
            }
            // The timer is disposed whether or not the retry ran.
            DisposeComboInUseTimer();
        }

        /// <summary>
        /// Enters capture mode. The current view is cleared first, but Key and KeyModifiers are
        /// kept, so CancelAssigment can restore them.
        /// </summary>
        void ClickToAssignAction()
        {
            RemoveAndClearHotkey();
            IsAssigning = true;
            IsUnassigned = false;
            // Focus goes to the entry so that it receives the next key presses.
            entryHotkey.Focus();
        }

        /// <summary>
        /// Item1 holds the modifiers and Item2 the key. On success they are stored and drawn; on
        /// rejection the control shows the invalid view, with the stored values left untouched.
        /// </summary>
        void AssignedAction(Tuple<List<KeyModifiers>, string> parameters)
        {
            // Argument order is function, key, then modifiers, which differs from the order in the
            // tuple.
            if (ValidateCommand.Invoke(SelectedHotkeyFunction, parameters.Item2, parameters.Item1))
            {
                IsValid = true;
                // A separate list is stored, so later changes to the list passed in the tuple do
                // not alter the saved modifiers. Setting KeyModifiers and Key each run
                // HotkeyChanged before the explicit draw below.
                KeyModifiers = new List<KeyModifiers>(parameters.Item1);
                Key = parameters.Item2;
                DrawHotkey(parameters);
            }
            else
            {
                // Rejection clears every view flag and the entry's IsAssigned flag, so only the
                // invalid view is visible.
                IsValid = false;

                IsAssigned = false;
                IsUnassigned = false;
                IsAssigning = false;
                IsRemoveShowing = false;
                entryHotkey.IsAssigned = false;
            }
        }

        /// <summary>
        /// Rebuilds the chip row and switches the flags to the assigned view.
        /// </summary>
        void DrawHotkey(Tuple<List<KeyModifiers>, string> parameters)
        {
            GenerateAssignedView(parameters.Item1, parameters.Item2);
            IsAssigning = false;
            IsAssigned = true;
            IsUnassigned = false;
        }

        /// <summary>
        /// Shows the remove button while the pointer is inside the control, but only when a hotkey
        /// is assigned. The parameter's value is read only in that case.
        /// </summary>
        void MouseEnterAction(bool? IsMouseInside)
        {
            if (IsAssigned)
            {
                IsRemoveShowing = IsMouseInside.Value;
            }
            else
            {
                IsRemoveShowing = false;
            }
        }

        /// <summary>
        /// Resets the view to unassigned. With hardRemove the stored Key and KeyModifiers are also
        /// cleared; without it they are kept for a later cancel.
        /// </summary>
        void RemoveAndClearHotkey(bool hardRemove = false)
        {
            // Setting Key to empty here fires KeyChanged, but HotkeyChanged returns early on an
            // empty key, so nothing is redrawn.
            if(hardRemove)
            {
                KeyModifiers = new List<KeyModifiers>();
                Key = string.Empty;
            }

            IsValid = true;
            IsAssigned = false;
            IsUnassigned = true;
            IsAssigning = false;
            IsRemoveShowing = false;
            // Copies the view state into the entry control so that both agree the hotkey is not
            // assigned.
            entryHotkey.IsAssigned = IsAssigned;
            // Removes the drawn chips; the stored values are unaffected.
            vwAssigned.Children.Clear();
        }

        /// <summary>
        /// Runs on Escape during capture. It restores the previously stored hotkey if there is one;
        /// otherwise it returns to the unassigned view.
        /// </summary>
        void CancelAssigment()
        {
            IsAssigning = false;
            // Only Key is checked here. Stored modifiers without a key count as no hotkey.
            if (!string.IsNullOrEmpty(Key))
            {
                IsAssigned = true;
                IsUnassigned = false;
                IsRemoveShowing = true;
                DrawHotkey(new Tuple<List<KeyModifiers>, string>(KeyModifiers, Key));
            }
            else
            {
                IsAssigned = false;
                IsUnassigned = true;
                IsRemoveShowing = false;
            }
            entryHotkey.IsAssigned = IsAssigned;
        }

        /// <summary>
        /// Handles focus leaving the entry without a capture being confirmed. The control redraws
        /// the stored hotkey if one exists, or clears itself in the cases below.
        /// </summary>
        void EntryHotkey_Unfocused(object sender, FocusEventArgs e)
        {
            // The entry already holds a confirmed combination, so there is nothing to restore.
            if (entryHotkey.IsAssigned)
                return;

            if (!string.IsNullOrEmpty(Key))
            { 
                DrawHotkey(new Tuple<List<KeyModifiers>, string>(KeyModifiers, Key));
            }
            else
            {
                // On WPF, a rejected combination (not a clash) is cleared as focus leaves. A clash
                // is left for the retry timer instead.
                if(Device.RuntimePlatform == "WPF" && !IsValid && !InvalidState)
                {
                    RemoveAndClearHotkey(true);
                }
                else if (IsAssigning)
                {
                    RemoveAndClearHotkey(true);
                }
            }
        }

        /// <summary>
        /// Builds one bordered chip holding the display text. Modifier chips (isKey false) get a
        /// fixed width of 38, while key chips size to their text with a minimum of 16.
        /// </summary>
        Frame GenerateKeyView(string text, bool isKey = true)
        {
            var lblKey = new Label
            {
                Text = TransformToRedeableText(text),
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(4, 0, 4, 0),
                Style = (Style)Application.Current.Resources["LabelOpenSemiBold8"]
            };

            // Padding and corner radius depend on the platform, with WPF values applied only when
            // RuntimePlatform is "WPF".
            var frmFrame = new Frame
            {
                Padding = Device.RuntimePlatform == "WPF" ? new Thickness(0, 2, 0, 0) : new Thickness(0, -1, 0, 0),
                HeightRequest = 16,
                MinimumWidthRequest = 16,
                CornerRadius = Device.RuntimePlatform == "WPF" ? 2 : 4,
                HasShadow = false,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                BorderColor = Color.White,
                Content = lblKey
            };

            if(!isKey)
                frmFrame.WidthRequest = 38;

            return frmFrame;

        }

        /// <summary>
        /// Builds the "+" separator placed after each modifier chip.
        /// </summary>
        Label GeneratePlusView()
        {
            var lblPlus = new Label()
            {
                Text = "+",
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 8,
                WidthRequest = 8,
                Margin = new Thickness(0, 0, 0, 0),
                Style = (Style)Application.Current.Resources["LabelOpenSemiBold8"]
            };

            return lblPlus;
        }

        /// <summary>
        /// Maps key and modifier names to short display text; any name not listed is returned
        /// unchanged. For example "NumPad5" and "Keypad5" both become "Num 5", and "Alt" becomes
        /// "Opt" on platforms other than WPF.
        /// </summary>
        string TransformToRedeableText(string str)
        {
            string result;
            switch (str)
            {
                // The name of this modifier depends on the platform: Win on WPF, Cmd elsewhere.
                case "WinOrCommand":
                    result = Device.RuntimePlatform == "WPF" ? "Win" : "Cmd";
                    break;
                case "Alt":
                    result = Device.RuntimePlatform == "WPF" ? "Alt" : "Opt";
                    break;
                case "Divide":
                case "KeypadDivide":
                    result = "Num /";
                    break;
                case "Multiply":
                case "KeypadMultiply":
                    result = "Num *";
                    break;
                case "Subtract":
                case "KeypadMinus":
                    result = "Num -";
                    break;
                case "Add":
                case "KeypadPlus":
                    result = "Num +";
                    break;
                case "OemPeriod":
                    result = ".";
                    break;
                case "Oem1":
                    result = ";";
                    break;
                case "OemOpenBrackets":
                    result = "[";
                    break;
                case "OemCloseBrackets":
                    result = "]";
                    break;
                case "Oem6":
                    result = "]";
                    break;
                case "OemQuotes":
                    result = "\'";
                    break;
                case "OemComma":
                    result = ",";
                    break;
                case "OemQuestion":
                    result = "/";
                    break;
                case "OemMinus":
                    result = "-";
                    break;
                case "OemPlus":
                    result = "=";
                    break;
                case "Oem5":
                    result = "\\";
                    break;
                case "OemBackslash":
                    result = "\\";
                    break;
                case "Oem3":
                    result = "`";
                    break;
                case "Decimal":
                case "KeypadDecimal":
                    result = "Num .";
                    break;
                case "NumPad1":
                case "Keypad1":
                    result = "Num 1";
                    break;
                case "NumPad2":
                case "Keypad2":
                    result = "Num 2";
                    break;
                case "NumPad3":
                case "Keypad3":
                    result = "Num 3";
                    break;
                case "NumPad4":
                case "Keypad4":
                    result = "Num 4";
                    break;
                case "NumPad5":
                case "Keypad5":
                    result = "Num 5";
                    break;
                case "NumPad6":
                case "Keypad6":
                    result = "Num 6";
                    break;
                case "NumPad7":
                case "Keypad7":
                    result = "Num 7";
                    break;
                case "NumPad8":
                case "Keypad8":
                    result = "Num 8";
                    break;
                case "NumPad9":
                case "Keypad9":
                    result = "Num 9";
                    break;
                case "NumPad0":
                case "Keypad0":
                    result = "Num 0";
                    break;
                // Letters, digits, function keys and other names not listed above are shown as
                // they are.
                default:
                    result = str;
                    break;
            }

            return result;
        }


        /// <summary>
        /// Lays out the chips as modifier, "+", modifier, "+", key. For example, modifiers
        /// [Control, Shift] with key "A" give five children: Control, +, Shift, +, A.
        /// </summary>
        void GenerateAssignedView(List<KeyModifiers> keyModifiers, string key)
        {
            vwAssigned.Children.Clear();

            // A list whose first entry is NoKeyModifiers is treated as having no modifiers, so
            // only the key chip is drawn.
            if(keyModifiers != null && keyModifiers.Count > 0 && keyModifiers[0] != RENNONOR.Core.Hotkeys.KeyModifiers.NoKeyModifiers)
            {
                foreach (var item in keyModifiers)
                {
                    vwAssigned.Children.Add(GenerateKeyView(item.ToString(), false));
                    vwAssigned.Children.Add(GeneratePlusView());
                }
            }

            vwAssigned.Children.Add(GenerateKeyView(key));
            // Asks for a new layout straight away so the rebuilt chip row is measured and
            // arranged.
            vwAssigned.ForceLayout();
        }

        /// <summary>
        /// Tells the host first and then clears the stored values and the view. The host's result
        /// does not change what happens next.
        /// </summary>
        private void RemoveHotkeyAction()
        {
            RemoveCommand.Invoke(SelectedHotkeyFunction);
            RemoveAndClearHotkey(true);
        }

        /// <summary>
        /// Returns from the invalid view to the unassigned view when it is clicked. Stored values
        /// and InvalidState are left as they are.
        /// </summary>
        private void InvalidStateAction()
        {
            IsValid = true;
            IsUnassigned = true;  
            IsAssigned = false;
            IsAssigning = false;
            IsRemoveShowing = false;
        }

        /// <summary>
        /// Redraw used by both property-changed callbacks. It does nothing when the key is empty,
        /// so a hard clear or a partial binding update leaves the view alone.
        /// </summary>
        static void HotkeyChanged(HotkeyControl control)
        {
            if (string.IsNullOrEmpty(control.Key))
                return;

            // Skipped while the entry reports a confirmed assignment, so values written back
            // during capture do not redraw the view a second time.
            if (control.entryHotkey.IsAssigned)
                return;

            control.DrawHotkey(Tuple.Create(control.KeyModifiers, control.Key));
        }
    }
}
