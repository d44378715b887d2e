/*
 * Turns a HotkeyEntryControl into a key-capture box. Each key down adds a modifier or records the
 * latest non-modifier key on the entry, and each key up decides whether the capture forms a
 * hotkey. A key with at least one modifier, or a special key on its own, goes to AssignedAction
 * and sets IsAssigned, and both key handlers then ignore input. Escape alone runs EscapeAction.
 * Gaining or losing focus, and every key up that does not cancel or assign, clear the capture
 * state.
 */
#region Usings

using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Platform.WPF;
using RENNONOR.Core.Hotkeys;
using RENNONOR.Presentation.Desktop.View.Controls.HotkeyControls;
using RENNONOR.Presentation.Desktop.View.Renderes;
using Key = System.Windows.Input.Key;

#endregion

[assembly: Xamarin.Forms.ExportRenderer(typeof(RENNONOR.Presentation.Desktop.View.Controls.HotkeyControls.HotkeyEntryControl), typeof(RENNONOR.App.WPF.Hotkeys.RENNONORHotkeyEntryRenderer))]

namespace RENNONOR.App.WPF.Hotkeys
{
    public class RENNONORHotkeyEntryRenderer : EntryRenderer
    {
        #region Fields

        private bool _eventIsRegistered;
        private HotkeyEntryControl _entry;

        /// <summary>
        /// Turns keys into display strings when captured and parses them back in IsSpecialKey.
        /// </summary>
        private KeyConverter kc;

        #endregion

        #region Constructors

        public RENNONORHotkeyEntryRenderer()
        {
            kc = new KeyConverter();
        }

        #endregion

        #region Override

        /// <summary>
        /// Runs on every element change; styling is reapplied each time, but the handlers are
        /// attached once.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            UpdateValues(Control, e.NewElement as HotkeyEntryControl);
        }

        #endregion

        #region Methods

        private void UpdateValues(FormsTextBox control, HotkeyEntryControl entry)
        {
            if (control == null || entry == null) return;

            control.Background = entry.BgroundColor.ToBrush();
            control.BorderThickness = new System.Windows.Thickness(0);
            control.CaretBrush = Color.White.ToBrush();

            // Everything above this guard is reapplied on each call; the handlers below are
            // attached only the first time.
            if (_eventIsRegistered) return;

            _eventIsRegistered = true;
            _entry = entry;

            control.KeyDown += Control_KeyDown;
            control.KeyUp += Control_KeyUp;

            control.LostKeyboardFocus += Control_LostKeyboardFocus;
            control.GotFocus += Control_GotFocus;
        }

        /// <summary>
        /// Clears any partial combination so that capture starts fresh.
        /// </summary>
        private void Control_GotFocus(object sender, RoutedEventArgs e)
        {
            _entry.KeyModifier.Clear();
            _entry.Key = string.Empty;
            _entry.Text = string.Empty;
        }

        private void Control_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            _entry.KeyModifier.Clear();
            _entry.Key = string.Empty;
            _entry.Text = string.Empty;
        }

        /// <summary>
        /// For example, pressing Ctrl and then A gives modifiers [Control] and key "A", and
        /// releasing A assigns that combination. Releasing Ctrl first instead finds no key, so the
        /// capture is cleared.
        /// </summary>
        private void Control_KeyUp(object sender, KeyEventArgs e)
        {
            // While IsAssigned is true, key ups change nothing.
            if (_entry.IsAssigned) return;

            // Escape cancels only when pressed without modifiers. Ctrl+Escape reaches the next
            // check and is assigned like any other combination.
            if (_entry.Key == Key.Escape.ToString() && _entry.KeyModifier.Count == 0)
            {
                _entry.EscapeAction?.Execute(null);
                return;
            }

            if (_entry.Key != string.Empty && _entry.KeyModifier.Count != 0)
            {
                _entry.IsAssigned = true;
                _entry.AssignedAction?.Execute(Tuple.Create(_entry.KeyModifier, _entry.Key));
            }
            else if (IsSpecialKey(_entry.Key))
            {
                // A lone special key gets KeyModifiers.None, so F5 alone yields ([None], "F5").
                // This keeps the list non-empty, matching HotkeyManager.Register, which rejects an
                // empty modifier list.
                if (_entry.KeyModifier.Count == 0) _entry.KeyModifier.Add(KeyModifiers.None);

                _entry.IsAssigned = true;
                _entry.AssignedAction?.Execute(Tuple.Create(_entry.KeyModifier, _entry.Key));
            }

            // Every path except Escape and the IsAssigned early return ends here.
            _entry.KeyModifier.Clear();
            _entry.Key    = string.Empty;
            _entry.Text = string.Empty;
        }

        private void Control_KeyDown(object sender, KeyEventArgs e)
        {
            if (_entry.IsAssigned) return;

            // Both Key and SystemKey are checked because, while Alt is held, WPF reports
            // Key.System and puts the real key in SystemKey. The Windows and Apps keys are
            // ignored.
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl || e.SystemKey == Key.LeftCtrl || e.SystemKey == Key.RightCtrl)
                _entry.KeyModifier.Add(KeyModifiers.Control);
            else if (e.Key == Key.LeftShift || e.Key == Key.RightShift || e.SystemKey == Key.LeftShift || e.SystemKey == Key.RightShift)
                _entry.KeyModifier.Add(KeyModifiers.Shift);
            else if (e.Key == Key.LeftAlt || e.Key == Key.RightAlt || e.SystemKey == Key.LeftAlt || e.SystemKey == Key.RightAlt)
                _entry.KeyModifier.Add(KeyModifiers.Alt);
            else if (e.Key != Key.LWin && e.Key != Key.RWin && e.SystemKey != Key.LWin && e.SystemKey != Key.RWin && e.Key != Key.Apps && e.SystemKey != Key.Apps)
                if (e.Key == Key.Escape || e.SystemKey == Key.Escape)
                    _entry.Key = Key.Escape.ToString();
                else
                    _entry.Key = kc.ConvertToString(RealKey(e));
            // A held modifier repeats its key down, so Ctrl held down builds [Control, Control,
            // Control]; Distinct reduces that to [Control] as a new list.
            _entry.KeyModifier = _entry.KeyModifier.Distinct().ToList();
        }

        /// <summary>
        /// Unwraps the System, ImeProcessed and DeadCharProcessed wrappers to the key actually
        /// pressed.
        /// </summary>
        private Key RealKey(KeyEventArgs e)
        {
            return e.Key == Key.System ? e.SystemKey : e.Key == Key.ImeProcessed ? e.ImeProcessedKey : e.Key == Key.DeadCharProcessed ? e.DeadCharProcessedKey : e.Key;
        }

        private bool IsSpecialKey(string keyString)
        {
            if (string.IsNullOrEmpty(keyString)) return false;

            // keyString is a Key enum name or a KeyConverter display name such as "Backspace".
            if (!Enum.TryParse(keyString, out Key key)) key = (Key)kc.ConvertFromString(keyString);

            // In WPF Key order, these ranges cover the numpad keys, F1 to F24, NumLock and Scroll;
            // PageUp, PageDown, End and Home; and Print, Execute, PrintScreen, Insert and Delete.
            // Arrow keys fall outside every range.
            if ((key >= Key.NumPad0 && key <= Key.Scroll) || (key >= Key.PageUp && key <= Key.Home) || (key >= Key.Print && key <= Key.Delete)) return true;

            return false;
        }

        #endregion
    }
}
